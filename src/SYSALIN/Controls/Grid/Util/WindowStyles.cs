namespace SYSALIN.Controls.Grid.Util
{
	/// <summary>
	/// The enum is backed by uint. WS_CAPTION 0xC00000 includes the WS_BORDER bit 0x800000.
	/// </summary>
	public enum WindowStyles : uint
	{
		/// <summary>
		/// The window has a title bar (includes the WS_BORDER style).
		/// </summary>
		WS_CAPTION = 0xC00000,

		/// <summary>
		/// The window has a thin-line border.
		/// </summary>
		WS_BORDER = 0x800000,
	}
}
