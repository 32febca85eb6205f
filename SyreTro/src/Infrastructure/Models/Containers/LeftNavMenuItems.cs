/*
 * Gathers the left navigation tile menu view models of the four FlowProfessor units into one
 * container. The references are read once at construction, so a view model swapped into a unit
 * later is not seen here.
 */
using SyreTro.Modules.FlowProfessor.Models;
using SyreTro.Modules.LeftNavMenu.Models;

namespace SyreTro.Infrastructure.Models.Containers
{
  public class LeftNavMenuItems : ILeftNavMenuItems
  {
    #region Constructors & Destructors

    /// <summary>
    /// Throws NullReferenceException if flowProfessors or any of its four units is null.
    /// </summary>
    internal LeftNavMenuItems(IFlowProfessors flowProfessors)
    {
      this.FP1 = flowProfessors.FP1.LeftNavTileMenuViewModel;
      this.FP2 = flowProfessors.FP2.LeftNavTileMenuViewModel;
      this.FP3 = flowProfessors.FP3.LeftNavTileMenuViewModel;
      this.FP4 = flowProfessors.FP4.LeftNavTileMenuViewModel;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Setters are private, so the four references stay as captured by the constructor.
    /// </summary>
    public ILeftNavTileMenu FP1 { get; private set; }
    public ILeftNavTileMenu FP2 { get; private set; }
    public ILeftNavTileMenu FP3 { get; private set; }
    public ILeftNavTileMenu FP4 { get; private set; }

    #endregion
  }
}
