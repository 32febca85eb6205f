/*
 * Tile panel view model that implements ITileItems by forwarding each FP tile to an injected
 * ITileItems instance. It keeps its own SelectedFP, which is stored locally and not passed on to
 * that instance.
 */
using SyreTro.Infrastructure.Models.Containers;
using SyreTro.Modules.TileItem.ViewModels;
using SyreTro.OptionCollections.FPDeviceCollection.Enum;
using Belrador.MVVM.ViewModels.Base;

namespace SyreTro.Modules.TileControl.ViewModels
{
    public class TileControlViewModel : BelradorViewModelBase, ITileItems
    {
        private readonly ITileItems _TileItems;

        private FPDevices _SelectedFP;

        /// <summary>
        /// Leaves _TileItems null, so the FP properties have nothing to forward to.
        /// </summary>
        public TileControlViewModel()
        {
        }

        public TileControlViewModel(ITileItems tileItems)
        {
            _TileItems = tileItems;
        }

        public TileItemViewModel FP1
        {
            get
            {
                return _TileItems.FP1;
            }
        }

        public TileItemViewModel FP2
        {
            get
            {
                return _TileItems.FP2;
            }
        }

        public TileItemViewModel FP3
        {
            get
            {
                return _TileItems.FP3;
            }
        }

        public TileItemViewModel FP4
        {
            get
            {
                return _TileItems.FP4;
            }
        }

        public FPDevices SelectedFP
        {
            get
            {
                return _SelectedFP;
            }
            set
            {
                // The stored value starts as the enum's default and raises change notification
                // only when it differs.
                SetProperty(ref _SelectedFP, value);
            }
        }
    }
}
