namespace WelvoVel.Modules.StepStatus.Views
{
	#region Usings

	using System.Windows.Controls;

	#endregion Usings

	/// <summary>
	/// Interaction logic for StepPressureFlowView.xaml
	/// </summary>
	public partial class StepPressureFlowView : UserControl
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public StepPressureFlowView()
		{
			// Loads the XAML-defined layout; the view has no code-behind logic.
			InitializeComponent();
		}

		#endregion Constructors
	}
}
