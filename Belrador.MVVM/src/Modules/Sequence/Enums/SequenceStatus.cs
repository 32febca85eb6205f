/*
 * Sequence states; Blank, being first, is the default value.
 */
namespace Belrador.MVVM.Modules.Sequence.Enums
{
    public enum SequenceStatus
    {
        Blank,
        Queue,
        Running,
        Completed,
        Repeat,
        Skipped,
        Canceled
    }
}
