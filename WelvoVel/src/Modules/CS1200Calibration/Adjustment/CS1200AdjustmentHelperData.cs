/*
 * Holds the working state for one step-motor flow adjustment pass: the target and adjusted target
 * flow rates, how far the reading is from target in percent and cc/min, the direction and number
 * of steps to move, and the history of readings and cc/min changed per step. The copy constructor
 * makes a snapshot with new lists, so a caller can keep one pass's state while the original keeps
 * changing. ToString renders all of it as a text block for diagnostic logs, and it needs both
 * lists to be assigned.
 */
using WelvoVel.Enums;
using System.Collections.Generic;
using System.Text;

namespace WelvoVel.Modules.CS1200Calibration.Adjustment
{
    public sealed class CS1200AdjustmentHelperData
    {
        /// <summary>
        /// A public field of struct type, so assigning it copies the key and value rather than
        /// sharing them.
        /// </summary>
        public KeyValuePair<int, double> CurrentReading;

        /// <summary>
        /// Null until a previous reading is set; the copy constructor copies it only when it has a
        /// value, and ToString prints an empty string for it while it is null.
        /// </summary>
        public KeyValuePair<int, double>? PreviousReading;

        public CS1200AdjustmentHelperData()
        { }

        /// <summary>
        /// Both lists are copied into new List instances, so adding to the copy's lists leaves the
        /// source untouched, and their elements are value types. The source lists must be non-null,
        /// since the List copy constructor throws ArgumentNullException on null.
        /// </summary>
        public CS1200AdjustmentHelperData(CS1200AdjustmentHelperData copyFrom)
        {
            TargetFlowRate = copyFrom.TargetFlowRate;
            AdjustedTargetFlowRate = copyFrom.AdjustedTargetFlowRate;
            PercentDeltaFromTarget = copyFrom.PercentDeltaFromTarget;
            CCMinDeltaFromTarget = copyFrom.CCMinDeltaFromTarget;
            DirectionToMove = copyFrom.DirectionToMove;
            StepsToMove = copyFrom.StepsToMove;
            PreviousPercentDeltaFromTarget = copyFrom.PreviousPercentDeltaFromTarget;
            OvershootCount = copyFrom.OvershootCount;
            IsAdjustmentNeeded = copyFrom.IsAdjustmentNeeded;
            MaxStepAdjustment = copyFrom.MaxStepAdjustment;
            AvgCCMinChangedPerStepMoved = copyFrom.AvgCCMinChangedPerStepMoved;
            IsFlowNotChanging = copyFrom.IsFlowNotChanging;
            IsFirstReading = copyFrom.IsFirstReading;
            IsANoFlowReading = copyFrom.IsANoFlowReading;

            if (copyFrom.PreviousReading != null)
            {
                PreviousReading = new KeyValuePair<int, double>(key: copyFrom.PreviousReading.Value.Key, value: copyFrom.PreviousReading.Value.Value);
            }

            CurrentReading = new KeyValuePair<int, double>(key: copyFrom.CurrentReading.Key, value: copyFrom.CurrentReading.Value);
            CCMinChangePerStepMovedList = new List<double>(copyFrom.CCMinChangePerStepMovedList);
           
            OrderedFlowRatesByStepPosition = new List<KeyValuePair<int, double>>(copyFrom.OrderedFlowRatesByStepPosition);
        }

        public double AdjustedTargetFlowRate { get; set; }

        // Note this doesn't include the current cc/min change
        // from the last reading to the current one. This number
        // gets updated after the calculations are made
        public double AvgCCMinChangedPerStepMoved { get; set; }

        // This is used to calculate avg cc/min changes per step moved
        public List<double> CCMinChangePerStepMovedList { get; set; }

        public double CCMinDeltaFromTarget { get; set; }

        public CS1200SpinDirections DirectionToMove { get; set; }

        // Clear drop off adjustment caused by a crack etc.
        public bool IsAdjustmentNeeded { get; set; }

        public bool IsANoFlowReading { get; set; }

        public bool IsFirstReading { get; set; }

        public bool IsFlowNotChanging { get; set; }

        // Based on current flow rate
        // Don't want to move a lot at high flow rates
        public int MaxStepAdjustment { get; set; }

        // Contains historical flow rates
        // Helps in diagnostic logs
        public List<KeyValuePair<int, double>> OrderedFlowRatesByStepPosition { get; set; }

        public byte OvershootCount { get; set; }

        /// <summary>
        /// Stored as a fraction, not a percent: ToString multiplies by 100, so 0.0523 is shown as
        /// 5.23.
        /// </summary>
        public double PercentDeltaFromTarget { get; set; }

        // Used for percent change calculations
        public double? PreviousPercentDeltaFromTarget { get; set; }

        public int StepsToMove { get; set; }

        public double TargetFlowRate { get; set; }

        public override string ToString()
        {
            var sb = new StringBuilder();

            sb.AppendLine("====================================================================================");
            sb.AppendLine("Adjustment Data");
            sb.AppendLine("====================================================================================");
            sb.AppendLine($"Target Flow Rate: {TargetFlowRate.ToString("N4")}");
            sb.AppendLine($"Percent from Target: {(PercentDeltaFromTarget * 100d).ToString("N2")}");
            // A null previous delta is shown as 0.00 through GetValueOrDefault, so this line alone
            // can't tell a first pass from one exactly on target.
            sb.AppendLine($"Previous Percent from Target: {(PreviousPercentDeltaFromTarget.GetValueOrDefault() * 100d).ToString("N2")}");
            sb.AppendLine($"cc/min from Target: {CCMinDeltaFromTarget.ToString("N4")}");
            sb.AppendLine($"Direction to Move: {DirectionToMove.ToString()}");
            sb.AppendLine($"Steps to Move: {StepsToMove.ToString()}");
            sb.AppendLine();
            // KeyValuePair renders as [key, value], for example [120, 4.5].
            sb.AppendLine($"Current Reading: {CurrentReading.ToString()}");
            sb.AppendLine($"Previous Reading: {PreviousReading.ToString()}");
            sb.AppendLine();
            sb.AppendLine($"Overshoot Count: {OvershootCount.ToString()}");
            sb.AppendLine($"No Flow? {IsANoFlowReading.ToString()}");
            sb.AppendLine();
            sb.AppendLine("cc/min Change Per Step Moved List:");
            sb.AppendLine("====================================================================================");

            // The lambda captures the counter and increments it for each element, numbering
            // entries from 1 in list order.
            var i = 1;
            CCMinChangePerStepMovedList.ForEach(q =>
          {
              sb.AppendLine($"{i.ToString()} - {q.ToString("N4")}");
              i++;
          });
            sb.AppendLine();
            sb.AppendLine($"Avg. cc/min per Step Moved: {AvgCCMinChangedPerStepMoved.ToString("N4")}");
            sb.AppendLine("Flow Rates by Step Position:");
            sb.AppendLine("====================================================================================");

            // Reset so the second list is numbered from 1 again.
            i = 1;
            OrderedFlowRatesByStepPosition.ForEach(q =>
            {
                // Each key is printed as the step position and each value as the flow rate with
                // four decimals.
                sb.AppendLine($"{i.ToString()} - Position: {q.Key.ToString()} Flow Rate: {q.Value.ToString("N4")}");
                i++;
            });
            sb.AppendLine();

            return sb.ToString();
        }
    }
}
