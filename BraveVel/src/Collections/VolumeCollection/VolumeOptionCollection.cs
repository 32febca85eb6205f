/*
 * Builds, once at type initialisation, one shared list of canister volume options for binding,
 * each named by its VolumeTypes display name.
 */
using System.Collections.ObjectModel;
using BraveVel.Collections.VolumeCollection.Models;
using BraveVel.Enums;
using BraveVel.Extensions;

namespace BraveVel.Collections.VolumeCollection
{
    public static class VolumeOptionCollection
    {
        #region Methods

        private static VolumeOption GetVolumeOption(VolumeTypes volume)
        {
            // The display name becomes both MenuItemName and DisplayName through the two-argument
            // constructor.
            return new VolumeOption(volume.GetDisplayName(), volume);
        }

        private static ObservableCollection<VolumeOption> GetVolumeOptions()
        {
            // The order of the adds sets the list order; Canister1L has a display name but is not
            // added here.
            var VolumeOptions = new ObservableCollection<VolumeOption>();

            VolumeOptions.Add(GetVolumeOption(VolumeTypes.Canister450mL));
            VolumeOptions.Add(GetVolumeOption(VolumeTypes.Canister600mL));
            VolumeOptions.Add(GetVolumeOption(VolumeTypes.Canister1_4L));
            VolumeOptions.Add(GetVolumeOption(VolumeTypes.Canister2_7L));
            VolumeOptions.Add(GetVolumeOption(VolumeTypes.Canister3_2L));
            VolumeOptions.Add(GetVolumeOption(VolumeTypes.Canister6L));
            VolumeOptions.Add(GetVolumeOption(VolumeTypes.Canister15L));
            VolumeOptions.Add(GetVolumeOption(VolumeTypes.Custom));
            return VolumeOptions;
        }
        #endregion // Methods

        #region Properties
        /// <summary>
        /// This is a single shared instance, so changes made through it are seen by every user of
        /// this field.
        /// </summary>
        public static ObservableCollection<VolumeOption> VolumeOptions = GetVolumeOptions();
        #endregion
    }
}
