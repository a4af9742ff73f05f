namespace SYSALIN.Controls.Grid.ScrollBar
{
	/// <summary>
	/// Specifies the state of a scroll bar button.
	/// </summary>
	public enum ScrollBarState
	{
		/// <summary>
		/// These values 0 to 4 feed ScrollBarArrowButtonState, so inserting or reordering members
		/// shifts both enums.
		/// </summary>
		Normal,
		Hot,
		Active,
		Pressed,
		Disabled
	}
}
