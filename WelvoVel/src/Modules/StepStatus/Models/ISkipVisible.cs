/*
 * Declares one read-only flag, IsSkipVisible, for implementers to expose.
 */
namespace WelvoVel.Modules.StepStatus.Models
{
	public interface ISkipVisible
	{
		#region Properties

		bool IsSkipVisible { get; }

		#endregion Properties
	}
}
