/*
 * Adds report and method objects to the grouped sample data contract.
 */
using System;

namespace BraveVel.Data.Reporting
{
    public interface IReportView: IGroupedTree
    {
        Object Report { get; }
        Object Method { get; }
    }
}
