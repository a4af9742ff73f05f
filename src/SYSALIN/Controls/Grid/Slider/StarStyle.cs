/*
 * Star sizes for the slider; Big is 0 and Small is 1.
 */
namespace SYSALIN.Controls.Grid.Slider
{
	public enum StarStyle
	{
		Big,
		Small,
		/// <summary>
		/// Custom is fixed at 9, so the values 2 to 8 have no member.
		/// </summary>
		Custom = 9,
	}
}
