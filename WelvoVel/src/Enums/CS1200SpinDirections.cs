/*
 * Names the spin directions, with None as zero, the default value of any unset field.
 */
namespace WelvoVel.Enums
{
	public enum CS1200SpinDirections
	{
		None = 0,
		Open = 1,
		Close = 2,
	}
}
