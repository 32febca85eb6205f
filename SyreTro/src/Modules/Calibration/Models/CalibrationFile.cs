/*
 * Calibration settings stored as XML under the type name CalibrationModel. They hold the elevation
 * and atmospheric pressure at calibration, plus a zero value and a gain value for each of four
 * flow professors. Every property raises a change notification through SetProperty, so bound views
 * update on edits. A new instance starts from the defaults, and ShallowClone gives a copy that can
 * be edited without touching the original.
 */
using Belrador.MVVM.Models;
using Prism.Mvvm;
using System;
using System.Xml.Serialization;
using WelvoVel.Constants;

namespace SyreTro.Modules.Calibration.Models
{
	[Serializable]
	[XmlType(TypeName = "CalibrationModel")]
	public class CalibrationFile : BindableBase, IFileModel<CalibrationFile>, ICalibrationFile
	{
		#region Class Members - Fields

		private double _CalibrationAtmospherePsia;
		private int _CalibrationElevationFt;

		private int _GainFP1;
		private int _GainFP2;
		private int _GainFP3;
		private int _GainFP4;

		private int _ZeroFP1;
		private int _ZeroFP2;
		private int _ZeroFP3;
		private int _ZeroFP4;

		#endregion Class Members - Fields

		#region Constructors

		public CalibrationFile()
		{
			SetDefaultValues();
		}

		#endregion

		#region Public Wrappers

		public double CalibrationAtmospherePsia
		{
			get { return _CalibrationAtmospherePsia; }
			set { SetProperty(ref _CalibrationAtmospherePsia, value); }
		}

		public int CalibrationElevationFt
		{
			get { return _CalibrationElevationFt; }
			set { SetProperty(ref _CalibrationElevationFt, value); }
		}

		public int GainFP1
		{
			get { return _GainFP1; }
			set { SetProperty(ref _GainFP1, value); }
		}

		public int GainFP2
		{
			get { return _GainFP2; }
			set { SetProperty(ref _GainFP2, value); }
		}

		public int GainFP3
		{
			get { return _GainFP3; }
			set { SetProperty(ref _GainFP3, value); }
		}

		public int GainFP4
		{
			get { return _GainFP4; }
			set { SetProperty(ref _GainFP4, value); }
		}

		public int ZeroFP1
		{
			get { return _ZeroFP1; }
			set { SetProperty(ref _ZeroFP1, value); }
		}

		public int ZeroFP2
		{
			get { return _ZeroFP2; }
			set { SetProperty(ref _ZeroFP2, value); }
		}

		public int ZeroFP3
		{
			get { return _ZeroFP3; }
			set { SetProperty(ref _ZeroFP3, value); }
		}

		public int ZeroFP4
		{
			get { return _ZeroFP4; }
			set { SetProperty(ref _ZeroFP4, value); }
		}

		#endregion Public Wrappers

		#region Public Methods

		/// <summary>
		/// Can also be called later to reset an existing instance, for example all zeros back to 10
		/// and all gains back to 980; each setter notifies only when the value actually changes.
		/// </summary>
		public void SetDefaultValues()
		{
			CalibrationElevationFt = 0;
			CalibrationAtmospherePsia = FlowProfessorPressureConstants.SEA_LEVEL_PSIA;

			ZeroFP1 = 10;
			ZeroFP2 = 10;
			ZeroFP3 = 10;
			ZeroFP4 = 10;

			GainFP1 = 980;
			GainFP2 = 980;
			GainFP3 = 980;
			GainFP4 = 980;
		}

		/// <summary>
		/// All ten backing fields are numeric value types, so MemberwiseClone copies every setting
		/// and changes to the copy leave this instance unchanged.
		/// </summary>
		public CalibrationFile ShallowClone()
		{
			return (CalibrationFile) MemberwiseClone();
		}

		#endregion Public Methods
	}
}
