/*
 * Single construction point for Core: it passes the event aggregator, instrument and configuration
 * unchanged to Core's constructor and returns each new instance.
 */
using SyreTro.Infrastructure.Models.Instruments;
using SyreTro.Modules.Configuration.Models;
using Prism.Events;
namespace SyreTro.Infrastructure.Models.Core
{
  internal static class CoreFactory
  {
    #region Methods

    internal static Core Create(
      EventAggregator eventAggregator,
      Instrument instrument,
      IConfiguration configuration
    )
    {
      var _Result = new Core(eventAggregator, instrument, configuration);
      return _Result;
    }

    #endregion
  }
}
