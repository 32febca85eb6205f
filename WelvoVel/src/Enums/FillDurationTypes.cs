/*
 * Lists fill duration choices; Error is zero, the enum's default, and Custom comes last.
 */
namespace WelvoVel.Enums
{
	public enum FillDurationTypes
	{
		Error = 0,//VS default Value
		Minutes15,
		Minutes30,
		Hours1,
		Hours3,
		Hours8,
		Hours12,
		Hours24,
		Weeks1,
		Weeks2,
		Days30,
		Custom
	}
}
