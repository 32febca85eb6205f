/*
 * Fill-duration option with value equality. Two options are equal when both their display text and
 * enum value match, and the hash code mixes the same two fields, so instances can be found in
 * sets, dictionaries and selection lookups by content.
 */
using BraveVel.Collections.OptionModels;
using WelvoVel.Enums;
using System;

namespace WelvoVel.Collections.FillDuration
{
    public class FillDurationOption : OptionModelBase<FillDurationTypes>, IEquatable<FillDurationOption>
    {
        public FillDurationOption()
        {

        }

        public FillDurationOption(string displayName, FillDurationTypes value)
            : base(displayName, value)
        {

        }
        /// <summary>
        /// A null argument gives false; display text is compared with ordinal string equality
        /// before the enum value.
        /// </summary>
        public bool Equals(FillDurationOption other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (!string.Equals(DisplayName, other.DisplayName))
            {
                return false;
            }

            if (Value != other.Value)
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // An exact runtime type match is required, so a subclass instance never equals a plain
            // FillDurationOption, even when both fields match.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals(obj as FillDurationOption);
        }

        public override int GetHashCode()
        {
            // Seeded with 13 and mixed with 397, so field order matters; for example, a Value hash
            // of v gives (13 * 397) ^ v = 5161 ^ v before the display text is folded in.
            int hash = 13;
                hash = (hash * 397) ^ Value.GetHashCode();

            // Null and empty display text both contribute 0.
            int displayNameHash = !string.IsNullOrEmpty(DisplayName)
                                  ? DisplayName.GetHashCode()
                                  : 0;
            hash = (hash * 397) ^ displayNameHash;

            return hash;
        }
    }
}
