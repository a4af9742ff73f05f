/*
 * Slider colour choices; Blue is zero and therefore the default, and Custom is last.
 */
namespace SYSALIN.Controls.Grid.Slider
{
	public enum SliderColorType
	{
		Blue,

		Black,

		Red,

		Custom,
	}
}
