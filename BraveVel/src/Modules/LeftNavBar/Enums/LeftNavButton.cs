/*
 * Kinds of left navigation bar buttons; Custom is first, so it is the default.
 */
namespace BraveVel.Modules.LeftNavBar.Enums
{
	public enum LeftNavButton
	{
		Custom,
		Command,
		CommandsContainer,
		Navigation,
		ViewToggle
	}
}
