/*
 * Holds a minimum and maximum of any comparable type and answers containment questions about
 * single values and other ranges. Outside code can change the bounds only through SetMin and
 * SetMax, because the property setters are protected, and derived types may override both. Value
 * checks delegate to the IsBetweenInclusive and IsBetweenExclusive extensions. The range-to-range
 * checks build on them and return false whenever either range has Min above Max. The non-generic
 * Range fixes the bound type to double.
 */
using BraveVel.Extensions.Logical;
using System;
using System.Linq;

namespace BraveVel.Data
{
    public class Range<T> where T : IComparable<T>
    {
        private T _Max;
        private T _Min;

        public Range() { }

        /// <summary>
        /// Accepts bounds in any order; IsValid reports whether min is at most max.
        /// </summary>
        public Range(T min, T max)
        {
            Max = max;
            Min = min;
        }

        public virtual T Max
        {
            get
            {
                return _Max;
            }

            protected set
            {
                _Max = value;
            }
        }

        public virtual T Min
        {
            get
            {
                return _Min;
            }

            protected set
            {
                _Min = value;
            }
        }

        /// <summary>
        /// Equal bounds count as valid, so [5 - 5] passes.
        /// </summary>
        public bool IsValid()
        {
            return (Min.CompareTo(Max) <= 0);
        }

        public bool ContainsValue(T value, bool isInclusive)
        {
            if (isInclusive)
            {
                return value.IsBetweenInclusive(Min, Max);
            }

            return value.IsBetweenExclusive(Min, Max);
        }

        /// <summary>
        /// Mirror of ContainsRange: asks whether both of this range's bounds lie within range. For
        /// example, [2 - 4] is inside [1 - 5] either way, but inside [2 - 5] only when isInclusive
        /// is true.
        /// </summary>
        public bool IsInsideRange(Range<T> range, bool isInclusive)
        {
            if (IsValid() && range.IsValid())
            {
                if (range.ContainsValue(this.Min, isInclusive) && 
                    range.ContainsValue(this.Max, isInclusive))
                {
                    return true;
                }
            }

            return false;
        }

        public bool ContainsRange(Range<T> range, bool isInclusive)
        {
            if (IsValid() && range.IsValid())
            {
                if (this.ContainsValue(range.Min, isInclusive) && 
                    this.ContainsValue(range.Max, isInclusive))
                {
                    return true;
                }
            }

            return false;
        }

        public virtual void SetMax(T value)
        {
            Max = value;
        }

        public virtual void SetMin(T value)
        {
            Min = value;
        }

        public override string ToString()
        {
            return string.Format("[{0} - {1}]", Min, Max);
        }
    }

    public class Range : Range<double>
    {
        public Range() { }

        public Range(double min, double max) : base(min, max) { }
    }
}
