/*
 * Three-state yes/no value; Error is first, so it is the default.
 */
namespace BraveVel.Collections.YesNoCollection.Enum
{
	public enum YesNoTypes
	{
		Error,
		No,
		Yes
	}
}
