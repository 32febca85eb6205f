/*
 * Builds and wires the application's top-level view-model graph at startup. Outside design time,
 * the constructor creates the directory layout under the C: drive root and installs the database,
 * then reaches Initialize through StartNetwork. Initialize builds the objects in an order the
 * later steps rely on: the top menu first, then configuration and override, then the four flow
 * professors, then tab items and the two navigation models that share one main menu. Most children
 * get the single EventAggregator created in the constructor. Any exception during wiring is traced
 * and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Belrador.MVVM.ViewModels.Base;
using SyreTro.Infrastructure.Directories;
using SyreTro.Infrastructure.Models.Containers;
using SyreTro.Infrastructure.Models.Instruments;
using SyreTro.Modules.Configuration.Models;
using SyreTro.Modules.Configuration.ViewModels;
using SyreTro.Modules.FlowProfessor.Models;
using SyreTro.Modules.FlowProfessor.ViewModels;
using SyreTro.Modules.LeftNavMenu.Models;
using SyreTro.Modules.LeftNavMenu.ViewModels;
using SyreTro.Modules.Override.ViewModels;
using SyreTro.Modules.TabControl.ViewModels;
using SyreTro.Modules.TopNavMenu.ViewModels;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;
using WelvoVel.Enums;
using WelvoVel.Modules.Communication;
using WelvoVel.Modules.Methods.ViewModels;
using BraveVel.Enums;

namespace SyreTro.Infrastructure.ViewModels
{
    public class InstrumentViewModel : BelradorViewModelBase
    {
      /// <summary>
      /// The aggregator created here is the one that configuration, instrument parameters, tab
      /// items and comport monitoring all receive through EventAggregator.
      /// </summary>
      public InstrumentViewModel () : base (new Prism.Events.EventAggregator ())
      {
         // Returning here at design time skips disk, database and device work, so all three menu
         // properties stay null.
         if (IsDesignTime)
         {
            return;
         }
         // Directories are created and the database installed before Initialize loads any
         // configuration or override file.
         Paths.GetPaths ("C:\\").CreateDirectories ();
         Databases.GetDatabases ().InstallDatabase ();

         StartNetwork ();
      }

      /// <summary>
      /// Assigned once in Initialize; it stays null if Initialize throws before reaching the
      /// assignment.
      /// </summary>
      public LeftNavMenuControlViewModel LeftNavMenuControlViewModel
      {
         get;
         private set;
      }

      public TabControlViewModel TabControlViewModel
      {
         get;
         private set;
      }

      /// <summary>
      /// Created first in Initialize because the left nav and tab control factories pass it to
      /// their constructors.
      /// </summary>
      public TopNavMenuViewModel TopNavMenuViewModel
      {
         get;
         private set;
      }

      private ConfigurationViewModel CreateAndLoadConfiguration ()
      {
         // Only this view model is passed whole to TabItems, while the flow professors receive a
         // shallow clone of its model.
         ConfigurationViewModel configFileViewModel = new ConfigurationViewModel (EventAggregator);
         configFileViewModel.LoadDefaultFile ();
         configFileViewModel.SubscribeToPropertyChanged ();

         return configFileViewModel;
      }

      /// <summary>
      /// Unlike configuration, this is built without the event aggregator; its model supplies the
      /// comport numbers for each device.
      /// </summary>
      private OverrideViewModel CreateAndLoadOverride ()
      {
         OverrideViewModel overrideFileViewModel = new OverrideViewModel ();
         overrideFileViewModel.LoadDefaultFile ();

         return overrideFileViewModel;
      }

      /// <summary>
      /// The factory bundles the aggregator, device, configuration and byte comport into one
      /// parameters object, which FlowProfessorViewModel then consumes.
      /// </summary>
      private FlowProfessorViewModel CreateFlowProfessor (FPDevices fpDevice, IConfiguration configuration, byte comport, bool isAutoConnect = false)
      {
         InstrumentParameters parameters = InstrumentParametersFactory.Create (EventAggregator, fpDevice, configuration, comport, isAutoConnect);

         return new FlowProfessorViewModel (parameters);
      }

      /// <summary>
      /// Each device is paired with its own override comport, FP1 with ComportFP1 through FP4 with
      /// ComportFP4, and auto-connect is off for all four.
      /// </summary>
      private IFlowProfessors CreateFlowProfessors (IConfiguration configuration, Modules.Override.Models.IOverride iOverride)
      {
         return new Modules.FlowProfessor.Models.FlowProfessors (
            CreateFlowProfessor (FPDevices.FP1, configuration, iOverride.ComportFP1, false),
            CreateFlowProfessor (FPDevices.FP2, configuration, iOverride.ComportFP2, false),
            CreateFlowProfessor (FPDevices.FP3, configuration, iOverride.ComportFP3, false),
            CreateFlowProfessor (FPDevices.FP4, configuration, iOverride.ComportFP4, false));
      }

      /// <summary>
      /// Reads TopNavMenuViewModel, so it must run after InitializeTopNavMenuViewModel or it passes
      /// null.
      /// </summary>
      private ILeftNavMainMenu CreateLeftNavMainMenuViewModel (ITabItems tabItems)
      {
         return new LeftNavMainMenuViewModel (TopNavMenuViewModel, new LeftNavMainMenuCommands (tabItems));
      }

      private LeftNavMenuControlViewModel CreateLeftNavMenuControlViewModel (ILeftNavMainMenu leftNavMainMenu,
                                                                             IFlowProfessors flowProfessors,
                                                                             ITabItems tabItems)
      {
         // The menu items come from the flow professors, while the tile control comes from the tab
         // items.
         return new LeftNavMenuControlViewModel (leftNavMainMenu, new LeftNavMenuItems (flowProfessors), tabItems.TileControlViewModel, TopNavMenuViewModel);
      }

      private TabControlViewModel CreateTabControlViewModel (ILeftNavMainMenu leftNavMainMenu, ITabItems tabItems)
      {
         // Receives the same leftNavMainMenu instance as the left nav control, so both act on one
         // menu.
         return new TabControlViewModel (TopNavMenuViewModel, leftNavMainMenu, tabItems);
      }

      private ITabItems CreateTabItems (ConfigurationViewModel configFileViewModel,
                                        OverrideViewModel overrideFileViewModel,
                                        IFlowProfessors flowProfessors)
      {
         return new TabItems (EventAggregator, configFileViewModel, overrideFileViewModel, flowProfessors);
      }

      /// <summary>
      /// Writes a table to trace with 8 volumes × 10 durations = 80 lines, e.g. the first one pairs
      /// volume 450 with duration 0.25.
      /// </summary>
      private void DisplayAllRecommendedRestrictors ()
      {
         List<double> fillDuration = new List<double> () { 0.25, 1, 3, 8, 12, 24, 48, 168, 336, 720 };
         List<double> canisterVolume = new List<double> () { 450, 600, 1000, 1290, 2700, 3000, 6000, 15000 };

         MethodViewModel methodViewModel = new MethodViewModel ();
         // Both types are set to Custom so that the custom volume and duration values drive the
         // display properties.
         methodViewModel.FillDurationValue = FillDurationTypes.Custom;
         methodViewModel.VolumeValue = VolumeTypes.Custom;

         // A single MethodViewModel is reused, so each message reflects the volume and duration
         // set just before it.
         foreach (double volume in canisterVolume)
         {
            double value1 = volume;
            methodViewModel.CustomCanisterVolumeML = value1;

            foreach (double duration in fillDuration)
            {
               double value2 = duration;
               methodViewModel.CustomFillDurationHours = value2;

               string message = String.Format ("Duration: {0}, Volume: {1} - Restrictor: {2}",
                                               methodViewModel.FillDurationDisplay,
                                               methodViewModel.CanisterVolumeDisplay,
                                               methodViewModel.RecommendedRestrictorDisplay);

               Trace.WriteLine (message);
            }
         }
      }

      /// <summary>
      /// Order matters: the top menu precedes the navigation factories, and configuration and
      /// override precede the flow professors that read their models.
      /// </summary>
      private void Initialize ()
      {
         try
         {
            InitializeTopNavMenuViewModel ();

            //  Create Configuration/Override/FlowProfessors
            ConfigurationViewModel configFileViewModel = CreateAndLoadConfiguration ();
            OverrideViewModel overrideFileViewModel = CreateAndLoadOverride ();
            // The instruments get shallow clones of the configuration and override models rather
            // than the view models themselves.
            IFlowProfessors flowProfessors = CreateFlowProfessors (configFileViewModel.ShallowCloneOfUnderLyingModel (), overrideFileViewModel.ShallowCloneOfUnderLyingModel ());

            // Create TabItems to contain the FlowProfessors interface
            ITabItems tabItems = CreateTabItems (configFileViewModel, overrideFileViewModel, flowProfessors);

            // Create LeftNavMenuControlViewModel to manage interactions with left nav and tiles
            ILeftNavMainMenu leftNavMainMenu = CreateLeftNavMainMenuViewModel (tabItems);
            LeftNavMenuControlViewModel = CreateLeftNavMenuControlViewModel (leftNavMainMenu, flowProfessors, tabItems);

            // Create TabControlViewModel to manage interactions TabItems which hold individiual FlowProfessors
            TabControlViewModel = CreateTabControlViewModel (leftNavMainMenu, tabItems);

            // Begin monitoring changes to Windows comport devices
            ComportDeviceHelper.MonitorComportChanges (EventAggregator);

            // Refresh runs only after every consumer is wired, configuration first and then each
            // instrument core.
            configFileViewModel.Refresh ();

            Refresh (flowProfessors);
         }
         catch (Exception ex)
         {
            // The error is only traced, not rethrown, so the constructor completes with properties
            // possibly unset.
            Trace.WriteLine (ex.Message);
            Trace.WriteLine (ex.StackTrace);
         }
      }

      private void InitializeTopNavMenuViewModel ()
      {
         TopNavMenuViewModel = new TopNavMenuViewModel ();
      }

      private void Refresh (IFlowProfessors flowProfessors)
      {
         // Each call forwards to that device's Core.Refresh, in fixed order FP1 to FP4.
         flowProfessors.FP1.Refresh ();
         flowProfessors.FP2.Refresh ();
         flowProfessors.FP3.Refresh ();
         flowProfessors.FP4.Refresh ();
      }

      private void StartNetwork ()
      {
         // Starting the network here consists only of running Initialize.
         Initialize ();
      }
   }
}
