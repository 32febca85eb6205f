/*
 * Holds the view models behind each tab of the service and builds them once, at construction. The
 * configuration and override view models are passed in, while the tile, calibration, flow
 * reference and method view models are created here. The tile and calibration view models wrap
 * item lists built from the same flow professors object, and the calibration one also receives the
 * event aggregator. Every property has a private setter, so the set of view models is fixed after
 * construction.
 */
using SyreTro.Infrastructure.Interfaces;
using SyreTro.Infrastructure.Models.Steps;
using SyreTro.Infrastructure.Models.Containers;
using SyreTro.Infrastructure.ViewModels;
using SyreTro.Modules.Configuration.ViewModels;
using SyreTro.Modules.FlowProfessor.Models;
using SyreTro.Modules.Override.ViewModels;
using SyreTro.Modules.TileControl.ViewModels;
using WelvoVel.Modules.Methods.ViewModels;
using Prism.Events;
using SyreTro.Modules.Calibration.ViewModels;

namespace SyreTro.Infrastructure.Models.Containers
{
	/// <summary>
	/// Environment objects available in the current service
	/// </summary>
	public class TabItems : ITabItems
	{
		#region injected 

		public ConfigurationViewModel ConfigFileViewModel { get; private set; }

		public FlowReferenceViewModel FlowReferenceViewModel { get; private set; }

		public InstrumentCalibrationViewModel InstrumentCalibrationViewModel { get; private set;  }

		public MethodViewModel MethodViewModel { get; private set; }

		public OverrideViewModel OverrideFileViewModel { get; private set; }

		public TileControlViewModel TileControlViewModel { get; private set; }
		
		#endregion

		#region constructor

		internal TabItems(EventAggregator eventAggregator, ConfigurationViewModel configFileViewModel, 
			OverrideViewModel overrideFileViewModel, IFlowProfessors flowProfessors)
		{
			ConfigFileViewModel = configFileViewModel;
			OverrideFileViewModel = overrideFileViewModel;

			// TileItems reads FP1 to FP4 from flowProfessors straight away, so flowProfessors and
			// all four of its members must be set before this constructor runs.
			TileControlViewModel = new TileControlViewModel(new TileItems(flowProfessors));
			InstrumentCalibrationViewModel = new InstrumentCalibrationViewModel(eventAggregator, new CalibrationItems(flowProfessors));
			FlowReferenceViewModel = new FlowReferenceViewModel();
			MethodViewModel = new MethodViewModel();
		}

		#endregion
	}
}
