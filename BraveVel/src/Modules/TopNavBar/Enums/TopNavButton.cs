/*
 * Top navigation sections, numbered from Home at zero in declaration order.
 */
namespace BraveVel.Modules.TopNavBar.Enums
{
	public enum TopNavButton
	{
		Home = 0,
		View,
		Conditioner,
		Vase,
		Dilution,
		Sequence,
		Method,
		Settings,
		Reports,
		LeakCheck,
		Monitors,
		Custom
	}
}
