/*
 * Builds the concrete core for one instrument. It wraps the given configuration in a
 * ConfigurationSub and then creates every measurement process (calibration, leak checks, flow
 * rate, flow profile, restrictor classification, valve check and the rest), handing each one this
 * same Core instance. The processes therefore share one instrument, one event aggregator, one step
 * status controller and one CalibrationId through the core. The core is a TimerBase, but its Tick
 * does no work, so it acts only as a shared hub and not as a periodic poller.
 */
namespace SyreTro.Infrastructure.Models.Core
{
	using SyreTro.Infrastructure.Models.Core.Base;
	using SyreTro.Infrastructure.Models.Instruments;
	using SyreTro.Modules.Chameleon.Process;
	using SyreTro.Modules.ClassifyRestrictor.Process;
	using SyreTro.Modules.Configuration.Models;
	using SyreTro.Modules.CS1200Calibration.Process;
	using SyreTro.Modules.DiagnosticLeakCheck.Process;
	using SyreTro.Modules.LeakCheck.Process;
	using SyreTro.Modules.FlowProfile.Process;
	using SyreTro.Modules.RecordFlowRate.Process;
	using SyreTro.Modules.ValveCheck.Process;
	using Prism.Events;
	using System;
	using System.Reflection;

	internal sealed class Core : CoreBase, ICalibrationId
	{
		#region Fields
        /// <summary>
        /// Starts at 0 and is written by FPProcessBase.InitializeDatabase. That method stores the
        /// new database row id after a successful insert and resets the value to 0 when SaveChanges
        /// reports nothing saved.
        /// </summary>
        private int _CalibrationId = 0;
		private DateTime _InstrumentStartTime;
		/// <summary>
		/// Taken from the entry assembly's version once, when the Core is constructed, and then
		/// returned unchanged by SoftwareVersion.
		/// </summary>
		private readonly string _SoftwareVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
		#endregion Fields

		#region Constructor
		/// <summary>
		/// Configuration is assigned before InitializeProcesses runs, so it is already in place
		/// when any process holds a reference to this core.
		/// </summary>
		public Core(EventAggregator eventAggregator, Instrument instrument, IConfiguration configuration)
			: base(eventAggregator, instrument)
		{
			this.Configuration = new ConfigurationSub(eventAggregator, configuration);
			this.InitializeProcesses();
		}
		#endregion

		#region Properties

		/// <summary>
		/// The setter is internal and goes through SetProperty. FPProcessBase.CalibrationId reads
		/// and writes this property, so an id stored by one process is seen by all the others on
		/// the same core.
		/// </summary>
		public int CalibrationId
		{
			get => this._CalibrationId;
            internal set => SetProperty(ref _CalibrationId, value);
		}

		internal ConfigurationSub Configuration { get; private set; }

        internal ChameleonProcess ChameleonProcess { get; private set; }
		internal ClassifyRestrictorProcess ClassifyRestrictorProcess { get; private set; }
		internal CS1200CalibrationProcess CS1200CalibrationProcess { get; private set; }
        internal DiagnosticLeakCheckProcess DiagnosticLeakCheckProcess { get; private set; }

		internal string SoftwareVersion => this._SoftwareVersion;
		internal DateTime InstrumentStartTime
		{
			get => this._InstrumentStartTime;
			private set => SetProperty(ref _InstrumentStartTime, value);
		}

		internal LeakCheckProcess LeakCheckProcess { get; private set; }
		internal RecordFlowProfileProcess RecordFlowProfileProcess { get; private set; }
		internal RecordFlowRateProcess RecordFlowRateProcess { get; private set; }
		internal ValveCheckProcess ValveCheckProcess { get; private set; }
		#endregion Properties

		#region Methods

		/// <summary>
		/// Exposes the protected aggregator field from CoreBase so FPProcessBase can pass it to the
		/// ProcessBase constructor.
		/// </summary>
		internal EventAggregator GetEventAggregator()
		{
			return this.EventAggregator;
		}

		/// <summary>
		/// Overrides the abstract timer callback with no work; nothing in this class depends on the
		/// timer firing.
		/// </summary>
		protected override void Tick()
        {
        }

        private void InitializeChameleonProcess()
        {
            this.ChameleonProcess = new ChameleonProcess(this);
        }
		private void InitializeClassifyRestrictorProcess()
		{
			this.ClassifyRestrictorProcess = new ClassifyRestrictorProcess(this);
		}
		private void InitializeCS1200CalibrationProcess()
        {
            this.CS1200CalibrationProcess = new CS1200CalibrationProcess(this);
        }
        private void InitializeDiagnosticLeakCheckProcess()
        {
            this.DiagnosticLeakCheckProcess = new DiagnosticLeakCheckProcess(this);
        }
		private void InitializeLeakCheckProcess()
		{
			this.LeakCheckProcess = new LeakCheckProcess(this);
		}
		/// <summary>
		/// Creates each process once, in this fixed order, during construction. Each property is
		/// therefore non-null for the lifetime of the core, and each process receives this Core as
		/// its only argument.
		/// </summary>
		private void InitializeProcesses()
		{
			this.InitializeCS1200CalibrationProcess();
			this.InitializeLeakCheckProcess();
			this.InitializeRecordFlowRateProcess();
			this.InitializeRecordFlowProfileProcess();
			this.InitializeClassifyRestrictorProcess();
			this.InitializeValveCheckProcess();
			this.InitializeChameleonProcess();
            this.InitializeDiagnosticLeakCheckProcess();
		}
		private void InitializeRecordFlowProfileProcess()
		{
			this.RecordFlowProfileProcess = new RecordFlowProfileProcess(this);
		}
		private void InitializeRecordFlowRateProcess()
		{
			this.RecordFlowRateProcess = new RecordFlowRateProcess(this);
		}
		private void InitializeValveCheckProcess()
		{
			this.ValveCheckProcess = new ValveCheckProcess(this);
		}
		#endregion Methods
	}
}
