using SyreTro.Modules.ReportsNavBar.Models;
using SyreTro.Modules.TopNavMenu.ViewModels;
using Belrador.MVVM.ViewModels.Base;
namespace SyreTro.Modules.ReportsNavBar.ViewModels
{
	/// <summary>
	/// Displays ReportsNavBar sub menu
	/// </summary>
	public sealed class ReportsNavBarViewModel : BelradorViewModelBase
	{
		#region Public Properties

		/// <summary>
		/// Gets the internal enclosed <see cref="SyreTro.Modules.ReportsNavBar.Models.ReportsNavBar" />
		/// </summary>
		/// <value>
		/// The reports nav bar.
		/// </value>
		public Models.ReportsNavBar ReportsNavBar { get; private set; }
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ReportsNavBarViewModel class.
		/// </summary>
		public ReportsNavBarViewModel()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ReportsNavBarViewModel class.
		/// </summary>
		/// <param name="topNavMenu">The top nav menu.</param>
		internal ReportsNavBarViewModel(TopNavMenuViewModel topNavMenu)
		{
			// The parameterless constructor leaves ReportsNavBar null; this one builds the model,
			// which from then on follows the top menu's reporting flag.
			this.ReportsNavBar = new Models.ReportsNavBar(topNavMenu);
		}

		#endregion Constructors
	}
}
