/*
 * Repairs a configuration in place by replacing invalid settings with values from a freshly built
 * default configuration. CheckForEmptyValuesAndSetDefaults builds the defaults once, tests each
 * setting against its own rule, and calls a private setter extension that copies only that one
 * field. Each setter returns without change if either configuration is null. Settings that pass
 * their test are left untouched, so valid user values survive.
 */
using SyreTro.Modules.Configuration.Models;

namespace SyreTro.Infrastructure.Extensions
{
  public static class ConfigurationExtensions
  {
    #region Methods

    /// <summary>
    /// A null configuration throws NullReferenceException at the first property read, before any
    /// setter's null check can run.
    /// </summary>
    public static void CheckForEmptyValuesAndSetDefaults(this Modules.Configuration.Models.Configuration configuration)
    {
      var _DefaultConfiguration = new Modules.Configuration.Models.Configuration();
      // SetDefaultValues fills in the values that the setters below copy across.
      _DefaultConfiguration.SetDefaultValues();

      // Zero or negative intervals are replaced.
      if (configuration.CommunicationIntervalMS <= 0)
      {
        configuration.SetDefaultCommunicationInterval(_DefaultConfiguration);
      }
      if (configuration.SampleIntervalPrecision <= 0)
      {
        configuration.SetDefaultSampleIntervalPrecision(_DefaultConfiguration);
      }
      if (configuration.LeakCheckSampleIntervalPrecision <= 0)
      {
        configuration.SetDefaultLeakCheckSampleIntervalPrecision(_DefaultConfiguration);
      }
      // Only exactly zero counts as missing here, unlike the less-than-or-equal-to-zero tests used
      // for the intervals and rates.
      if (configuration.MaxStabilityCount == 0)
      {
        configuration.SetDefaultMaxStabilityCount(_DefaultConfiguration);
      }
      if (configuration.LeakCheckMaxStabilityCount == 0)
      {
        configuration.SetDefaultLeakCheckMaxStabilityCount(_DefaultConfiguration);
      }
      // A seed flow rate of zero is kept as valid; only negative values are replaced, so 0 stays
      // while -1 becomes the default.
      if (configuration.LeakCheckSeedFlowRate < 0)
      {
        configuration.SetDefaultLeakCheckSeedFlowRate(_DefaultConfiguration);
      }
      if (configuration.LeakCheckTargetFlowRate <= 0)
      {
        configuration.SetDefaultLeakCheckTargetFlowRate(_DefaultConfiguration);
      }
      // A rate of change of zero or less is replaced.
      if (configuration.ExpectedRateOfChange <= 0)
      {
        configuration.SetDefaultExpectedRateOfChange(_DefaultConfiguration);
      }
    }

    /// <summary>
    /// The default source is typed as IConfiguration, so any implementation can supply it, while
    /// the target must be the concrete Configuration.
    /// </summary>
    private static void SetDefaultCommunicationInterval(
      this Modules.Configuration.Models.Configuration configuration,
      IConfiguration defaultConfig
    )
    {
      if(configuration == null) return;
      if (defaultConfig == null) return;

      // Copies this single field; no other setting is touched.
      configuration.CommunicationIntervalMS = defaultConfig.CommunicationIntervalMS;
    }

    private static void SetDefaultExpectedRateOfChange(
      this Modules.Configuration.Models.Configuration configuration,
      IConfiguration defaultConfig
    )
    {
      if (configuration == null) return;
      if (defaultConfig == null) return;

      configuration.ExpectedRateOfChange = defaultConfig.ExpectedRateOfChange;
    }

    private static void SetDefaultLeakCheckMaxStabilityCount(
      this Modules.Configuration.Models.Configuration configuration,
      IConfiguration defaultConfig
    )
    {
      if (configuration == null) return;
      if (defaultConfig == null) return;

      configuration.LeakCheckMaxStabilityCount = defaultConfig.LeakCheckMaxStabilityCount;
    }

    private static void SetDefaultLeakCheckSampleIntervalPrecision(
      this Modules.Configuration.Models.Configuration configuration,
      IConfiguration defaultConfig
    )
    {
      if (configuration == null) return;
      if (defaultConfig == null) return;

      configuration.LeakCheckSampleIntervalPrecision = defaultConfig.LeakCheckSampleIntervalPrecision;
    }

    /// <summary>
    /// Pairs with the less-than-zero test above, so this setter never replaces a zero seed rate.
    /// </summary>
    private static void SetDefaultLeakCheckSeedFlowRate(
      this Modules.Configuration.Models.Configuration configuration,
      IConfiguration defaultConfig
    )
    {
      if (configuration == null) return;
      if (defaultConfig == null) return;

      configuration.LeakCheckSeedFlowRate = defaultConfig.LeakCheckSeedFlowRate;
    }

    private static void SetDefaultLeakCheckTargetFlowRate(
      this Modules.Configuration.Models.Configuration configuration,
      IConfiguration defaultConfig
    )
    {
      if (configuration == null) return;
      if (defaultConfig == null) return;

      configuration.LeakCheckTargetFlowRate = defaultConfig.LeakCheckTargetFlowRate;
    }

    /// <summary>
    /// Pairs with the zero test above, so this setter only ever replaces a count of zero.
    /// </summary>
    private static void SetDefaultMaxStabilityCount(
      this Modules.Configuration.Models.Configuration configuration,
      IConfiguration defaultConfig
    )
    {
      if (configuration == null) return;
      if (defaultConfig == null) return;

      configuration.MaxStabilityCount = defaultConfig.MaxStabilityCount;
    }

    private static void SetDefaultSampleIntervalPrecision(
      this Modules.Configuration.Models.Configuration configuration,
      IConfiguration defaultConfig
    )
    {
      if (configuration == null) return;
      if (defaultConfig == null) return;

      configuration.SampleIntervalPrecision = defaultConfig.SampleIntervalPrecision;
    }

    #endregion
  }
}
