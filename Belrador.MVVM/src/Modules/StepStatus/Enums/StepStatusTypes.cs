/*
 * Two step states; Visible, being first, is the default value.
 */
namespace Belrador.MVVM.Modules.StepStatus.Enums
{
    public enum StepStatusTypes
    {
        Visible,
        Running
    }
}
