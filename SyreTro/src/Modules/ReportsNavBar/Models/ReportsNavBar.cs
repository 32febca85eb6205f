using SyreTro.Infrastructure.Models.NavBar.Base;
using SyreTro.Modules.TopNavMenu.ViewModels;
using System.ComponentModel;
using Prism.Mvvm;
using System.Collections.Generic;
namespace SyreTro.Modules.ReportsNavBar.Models
{
	/// <summary>
	/// Stores Reports Nav Bar data
	/// </summary>
	public sealed class ReportsNavBar : NavBarBase
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets a value indicating whether charts are selected.
		/// </summary>
		/// <value>
		/// <c>true</c> if [is charts selected]; otherwise, <c>false</c>.
		/// </value>
		public bool IsChartsSelected
		{
			get { return _IsChartsSelected; }
			set
			{ SetPropertyAndEnforceRadioButtonLogic(ref _IsChartsSelected, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether reports items are selected.
		/// </summary>
		/// <value>
		/// <c>true</c> if [is reports selected]; otherwise, <c>false</c>.
		/// </value>
		public bool IsReportsSelected
		{
			get { return _IsReportsSelected; }
			set
			{ SetPropertyAndEnforceRadioButtonLogic(ref _IsReportsSelected, value); }
		}

		/// <summary>
		/// Gets a value indicating whether reports items are selected in the top menu.
		/// </summary>
		/// <value>
		/// <c>true</c> if [is top menu reports selected]; otherwise, <c>false</c>.
		/// </value>
		public bool IsTopMenuReportsSelected
		{
			get { return _IsTopMenuReportsSelected; }
			private set
			{
				// Stored before selecting or deselecting; the branch runs on every assignment,
				// even when the value is unchanged.
				SetProperty(ref _IsTopMenuReportsSelected, value);

				if (value)
				{
					this.SelectLastSelected();
				}
				else
				{
					this.DeselectAllItems();
				} 
			}
		}

		#endregion 

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ReportsNavBar class.
		/// </summary>
		/// <param name="topNavMenu">The top nav menu.</param>
		internal ReportsNavBar(TopNavMenuViewModel topNavMenu)
		{
			// Charts is the pick restored the first time reporting is entered, before the user
			// chooses anything.
			this.SetInitialLastSelection(nameof(this.IsChartsSelected));
			this.EnableRememberLastSelectedItem();
			// Only later changes are seen: the top menu's current state is not read here, so
			// IsTopMenuReportsSelected starts false.
			topNavMenu.PropertyChanged += TopNavMenu_PropertyChanged;
		}
		#endregion Constructors

		#region Protected Methods

		/// <summary>
		/// Creates the values by property name dictionary.
		/// </summary>
		protected override void CreateValuesByPropertyNameDictionary()
		{
			// Keys are this class's property names; values are the flags as they stand when this
			// runs.
			this.SetValuesByPropertyNameDictionary(new Dictionary<string, bool>
			{
				{nameof(IsChartsSelected), this.IsChartsSelected},
				{nameof(this.IsReportsSelected), this.IsReportsSelected}
			});
		}

		#endregion Protected Methods

		#region Private Methods

		/// <summary>
		/// Handles the PropertyChanged event of the top nav menu.
		/// </summary>
		/// <param name="sender">The <see cref="object" /> instance containing the event data.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
		private void TopNavMenu_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The top menu's property is also named IsReportsSelected, so nameof on this class
			// yields the matching string; renaming either one silently stops the sync.
			if (e.PropertyName == nameof(this.IsReportsSelected))
			{
				this.IsTopMenuReportsSelected = (sender as TopNavMenuViewModel).IsReportsSelected;
			}
		}

		#endregion
		#region Private Fields

		private bool _IsChartsSelected;
		private bool _IsReportsSelected;
		private bool _IsTopMenuReportsSelected;

		#endregion 
	}
}
