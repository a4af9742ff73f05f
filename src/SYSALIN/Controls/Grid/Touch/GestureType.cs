/*
 * Touch gesture kinds, with All as zero.
 */
namespace SYSALIN.Controls.Grid.Touch
{
	public enum GestureType
	{
		All,
		/// <summary>
		/// The named gestures start at 3, so the values 1 and 2 have no member.
		/// </summary>
		Zoom = 3,
		Pan = 4,
		Rotate = 5,
		TwoFingerTap = 6,
		PressAndTap = 7
	}
}
