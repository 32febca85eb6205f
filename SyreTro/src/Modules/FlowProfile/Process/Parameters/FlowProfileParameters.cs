/*
 * Process parameters for flow profiles, adding nothing to the base.
 */
using SyreTro.Infrastructure.Models;

namespace SyreTro.Modules.FlowProfile.Process.Parameters
{
   sealed class FlowProfileParameters : ProcessParametersBase
   {
      public FlowProfileParameters ()
      {
      }
   }
}
