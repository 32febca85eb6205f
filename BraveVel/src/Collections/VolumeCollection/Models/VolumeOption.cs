using BraveVel.Collections.OptionModels;
using BraveVel.Enums;
using System;

namespace BraveVel.Collections.VolumeCollection.Models
{
    /// <summary>
    /// Canister-size option. Two options are equal when their menu item name and volume match; the
    /// display name is ignored.
    /// </summary>
    public class VolumeOption : OptionModelBase<VolumeTypes>, IEquatable<VolumeOption>
    {
        #region Construction and Destruction

        public VolumeOption()
        {

        }

        /// <summary>
        /// The display name goes in as the menu item name, which the base class also copies into
        /// DisplayName.
        /// </summary>
        public VolumeOption(string displayName, VolumeTypes volumeValue) : base(displayName, volumeValue)
        {
        }

        #endregion

        #region Equality Members

        public bool Equals(VolumeOption other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (!string.Equals(MenuItemName, other.MenuItemName))
            {
                return false;
            }

            // Enum comparison on the underlying values.
            if (Value != other.Value)
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            // If the passed val is null or a different object/type return false
            if (ReferenceEquals(null, obj)) return false;

            // If the passed val references the same memory as "this" this these are equal
            if (ReferenceEquals(this, obj)) return true;

            // If the passed val type is a different type return false
            if (obj.GetType() != this.GetType()) return false;

            // The type check above guarantees this cast succeeds.
            return Equals(obj as VolumeOption);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = 13;
                
                // 397 is an odd multiplier that spreads the bits. unchecked lets the arithmetic
                // wrap around instead of throwing.
                hashCode = (hashCode * 397) ^ Value.GetHashCode();

                // A null name and an empty name hash the same, and string.Equals treats them as
                // different; equal objects still get equal hashes.
                var menuItemNameHash = !string.IsNullOrEmpty(MenuItemName) ? MenuItemName.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ menuItemNameHash;
                return hashCode;
            }
        }
        #endregion
    }
}
