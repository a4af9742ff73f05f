/*
 * Holds the states of both arrow buttons in one enum by using the ScrollBarState numbering twice.
 */
namespace SYSALIN.Controls.Grid.ScrollBar
{
	/// <summary>
	/// Specifies the state of a scroll bar arrow button.
	/// </summary>
	public enum ScrollBarArrowButtonState
	{
		UpNormal = (int)ScrollBarState.Normal,
		UpHot = (int)ScrollBarState.Hot,
		UpActive = (int)ScrollBarState.Active,
		UpPressed = (int)ScrollBarState.Pressed,
		UpDisabled = (int)ScrollBarState.Disabled,

		/// <summary>
		/// Down values start at UpDisabled + 1 = 5, so DownPressed = 5 + 3 = 8. Subtracting 5 gives
		/// back the ScrollBarState, and every value from 0 to 9 stays unique.
		/// </summary>
		DownNormal = UpDisabled + 1 + (int)ScrollBarState.Normal,
		DownHot = UpDisabled + 1 + (int)ScrollBarState.Hot,
		DownActive = UpDisabled + 1 + (int)ScrollBarState.Active,
		DownPressed = UpDisabled + 1 + (int)ScrollBarState.Pressed,
		DownDisabled = UpDisabled + 1 + (int)ScrollBarState.Disabled,
	}
}
