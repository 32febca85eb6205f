/*
 * Supplies the restricted sampler flow rate choices for a picker, and converts between the rate
 * enum, its display text and the restrictor type. Each option pairs an enum value with a display
 * name that the converter computes once. The static option list is built in the static constructor
 * and exposed read-only. It holds 13, 50, 150 and 200 cc/min; 100 cc/min converts to and from text
 * but is not offered as an option.
 */
using Belrador.MVVM.Models;
using WelvoVel.Enums;
using System.Collections.ObjectModel;

namespace SyreTro.Modules.Chameleon.Models
{
	public sealed class RestrictedSamplerFlowRateOption
	{
		#region Class Members - Fields

		private readonly string _DisplayName;
		private readonly RestrictedSamplerFlowRates _Value;

		#endregion Class Members - Fields

		#region Constructors

		/// <summary>
		/// None is not a case in ConvertToDisplayName, so it falls to the default branch and this
		/// option's display name becomes "None".
		/// </summary>
		public RestrictedSamplerFlowRateOption()
		{
			_Value = RestrictedSamplerFlowRates.None;
			_DisplayName = RestrictedSamplerFlowRatesConverter.ConvertToDisplayName(_Value);
		}

		internal RestrictedSamplerFlowRateOption(RestrictedSamplerFlowRates value)
		{
			_Value = value;
			_DisplayName = RestrictedSamplerFlowRatesConverter.ConvertToDisplayName(_Value);
		}

		#endregion Constructors

		#region Public Wrappers

		public string DisplayName
		{
			get { return _DisplayName; }
		}

		public RestrictedSamplerFlowRates Value
		{
			get { return _Value; }
		}

		#endregion Public Wrappers
	}

	public static class RestrictedSamplerFlowRateOptions
	{
		#region Class Members - Fields

		/// <summary>
		/// Read-only view over _Options: callers cannot add or remove items through it, but it
		/// reflects any change made to _Options.
		/// </summary>
		public static ReadOnlyObservableCollection<RestrictedSamplerFlowRateOption> Options;

		private static ObservableCollection<RestrictedSamplerFlowRateOption> _Options;

		#endregion Class Members - Fields

		#region Constructors

		/// <summary>
		/// Runs once, before the first use of any static member, so Options is already filled when
		/// a caller first reads it.
		/// </summary>
		static RestrictedSamplerFlowRateOptions()
		{
			_Options = GetRestrictedSamplerFlowRateOptions();
			Options = new ReadOnlyObservableCollection<RestrictedSamplerFlowRateOption>(_Options);
		}

		#endregion Constructors

		#region Helpers

		private static RestrictedSamplerFlowRateOption CreateOption(RestrictedSamplerFlowRates value)
		{
			return new RestrictedSamplerFlowRateOption(value);
		}

		private static ObservableCollection<RestrictedSamplerFlowRateOption>
			GetRestrictedSamplerFlowRateOptions()
		{
			return new ObservableCollection<RestrictedSamplerFlowRateOption>
			{
				CreateOption(RestrictedSamplerFlowRates.CCMin13),
				CreateOption(RestrictedSamplerFlowRates.CCMin50),
				CreateOption(RestrictedSamplerFlowRates.CCMin150),
				CreateOption(RestrictedSamplerFlowRates.CCMin200)
			};
		}
		#endregion Helpers
	}

	public static class RestrictedSamplerFlowRatesConverter
	{
		#region Class Members - Constants

		private const string CCMIN_100_DISPLAY_NAME = "100 cc/min";
		private const string CCMIN_13_DISPLAY_NAME = "13 cc/min";
		private const string CCMIN_150_DISPLAY_NAME = "150 cc/min";
		private const string CCMIN_200_DISPLAY_NAME = "200 cc/min";
		private const string CCMIN_50_DISPLAY_NAME = "50 cc/min";
		private const string CCMIN_NONE_DISPLAY_NAME = "None";

		#endregion Class Members - Constants

		#region Methods

		/// <summary>
		/// Matching is exact and case-sensitive against the constants below. Null, blank or unknown
		/// text gives None; for example "13 cc/min" gives CCMin13, but "13 CC/min" gives None.
		/// </summary>
		public static RestrictedSamplerFlowRates ConvertFromDisplayName(string displayName)
		{
			if (string.IsNullOrWhiteSpace(displayName)) return RestrictedSamplerFlowRates.None;

			switch (displayName)
			{
				case CCMIN_13_DISPLAY_NAME:
					return RestrictedSamplerFlowRates.CCMin13;
				case CCMIN_50_DISPLAY_NAME:
					return RestrictedSamplerFlowRates.CCMin50;
				case CCMIN_100_DISPLAY_NAME:
					return RestrictedSamplerFlowRates.CCMin100;
				case CCMIN_150_DISPLAY_NAME:
					return RestrictedSamplerFlowRates.CCMin150;
				case CCMIN_200_DISPLAY_NAME:
					return RestrictedSamplerFlowRates.CCMin200;
				default:
					return RestrictedSamplerFlowRates.None;
			}
		}

		/// <summary>
		/// Inverse of ConvertFromDisplayName. Any value without its own case gives "None", which
		/// ConvertFromDisplayName maps back to None, so a round trip returns the same value for
		/// None and for each of the five rates.
		/// </summary>
		public static string ConvertToDisplayName(RestrictedSamplerFlowRates value)
		{
			switch (value)
			{
				case RestrictedSamplerFlowRates.CCMin13:
					return CCMIN_13_DISPLAY_NAME;
				case RestrictedSamplerFlowRates.CCMin50:
					return CCMIN_50_DISPLAY_NAME;
				case RestrictedSamplerFlowRates.CCMin100:
					return CCMIN_100_DISPLAY_NAME;
				case RestrictedSamplerFlowRates.CCMin150:
					return CCMIN_150_DISPLAY_NAME;
				case RestrictedSamplerFlowRates.CCMin200:
					return CCMIN_200_DISPLAY_NAME;
				default:
					return CCMIN_NONE_DISPLAY_NAME;
			}
		}

		/// <summary>
		/// Several rates share a restrictor: 50 and 100 map to #1, and 150 and 200 map to #0. The
		/// flow rate cannot be recovered from the restrictor type. Any other value gives Error.
		/// </summary>
		public static RestrictorTypes ConvertToRestrictorTypes(RestrictedSamplerFlowRates value)
		{
			switch (value)
			{
				// 13 cc/min is the only rate that maps to Restrictor3.
				case RestrictedSamplerFlowRates.CCMin13:
					return RestrictorTypes.Restrictor3;
				case RestrictedSamplerFlowRates.CCMin50:
					return RestrictorTypes.Restrictor1;
				case RestrictedSamplerFlowRates.CCMin100:
					return RestrictorTypes.Restrictor1;
				case RestrictedSamplerFlowRates.CCMin150:
					return RestrictorTypes.Restrictor0;
				case RestrictedSamplerFlowRates.CCMin200:
					return RestrictorTypes.Restrictor0;
				default:
					return RestrictorTypes.Error;
			}
		}

		#endregion Methods
	}
}
