/*
 * Exposes the sample data that a grouped tree view binds to.
 */
namespace BraveVel.Data.Reporting
{
    public interface IGroupedTree
    {
        SampleModel Samples { get; }
    }
}
