/*
 * The two splitter states; Expanded is zero and therefore the default value.
 */
namespace SYSALIN.Controls.Misc
{
	public enum SplitterState
	{
		Expanded,
		Collapsed
	}
}
