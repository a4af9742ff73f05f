/*
 * Colour schemes for rendering; Orange is zero and therefore the default, and Custom comes last.
 */
namespace SYSALIN.Controls.Grid.Render
{
	/// <summary>
	/// RenderingMetroScheme
	/// </summary>
	public enum MetroScheme
	{
		Orange,
		Red,

		Blue,
		Black,

		Custom
	}
}
