/*
 * A bindable per-cartridge counter pair for the UI: it keeps the cartridge it was built from and
 * raises a change notice only when the total or active count really changes. The total starts from
 * the cartridge's Count and the active count starts at zero.
 */
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.ViewModels
{
    public class CartdridgeInfo : ObservableObject
    {
        private int _count;
        public const string TotalCountPropertyName = "TotalCount";

        private int _activeCount;
        public const string ActiveCountPropertyName = "ActiveCount";

        public CartdridgeInfo(Cartdridge cartdridge)
        {
            this.Cartdridge = cartdridge;
            this.ActiveCount = 0;
            // The total is read once here; later changes to the cartridge's Count show up only if
            // TotalCount is set again.
            this.TotalCount = cartdridge.Count;
        }

        public Cartdridge Cartdridge { get; set; }

        public int TotalCount
        {
            get => this._count;
            set
            {
                if (this._count == value)
                    return;

                this._count = value;
                this.RaisePropertyChanged(CartdridgeInfo.TotalCountPropertyName);
            }
        }

        public int ActiveCount
        {
            get => this._activeCount;
            set
            {
                if (this._activeCount == value)
                    return;

                this._activeCount = value;
                this.RaisePropertyChanged(CartdridgeInfo.ActiveCountPropertyName);
            }
        }
    }
}
