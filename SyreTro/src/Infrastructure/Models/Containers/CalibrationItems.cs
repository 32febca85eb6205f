/*
 * Gathers the calibration view models of the four FlowProfessor units into one container. The
 * references are read once at construction, so a view model swapped into a unit later is not seen
 * here.
 */
using SyreTro.Modules.Calibration.ViewModels;
using SyreTro.Modules.FlowProfessor.Models;

namespace SyreTro.Infrastructure.Models.Containers
{
  public class CalibrationItems : ICalibrationItems
  {
    /// <summary>
    /// Throws NullReferenceException if flowProfessors or any of its four units is null.
    /// </summary>
    internal CalibrationItems(IFlowProfessors flowProfessors)
    {
      this.CalibrationFP1 = flowProfessors.FP1.CalibrationViewModel;
      this.CalibrationFP2 = flowProfessors.FP2.CalibrationViewModel;
      this.CalibrationFP3 = flowProfessors.FP3.CalibrationViewModel;
      this.CalibrationFP4 = flowProfessors.FP4.CalibrationViewModel;
    }

    /// <summary>
    /// Setters are private, so the four references stay as captured by the constructor.
    /// </summary>
    public CalibrationViewModel CalibrationFP1 { get; private set; }
    public CalibrationViewModel CalibrationFP2 { get; private set; }
    public CalibrationViewModel CalibrationFP3 { get; private set; }
    public CalibrationViewModel CalibrationFP4 { get; private set; }
  }
}
