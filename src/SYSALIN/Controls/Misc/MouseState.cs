/*
 * Pointer states; Out is zero, so a new value starts as Out.
 */
namespace SYSALIN.Controls.Misc
{
	public enum MouseState
	{
		Out,
		Over,
		OverGrip
	}
}
