/*
 * The two positions of a switch; State1 is zero and therefore the default.
 */
namespace SYSALIN.Controls.Grid.Slider
{
	public enum SwitchState
	{
		State1,
		State2,
	}
}
