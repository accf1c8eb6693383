/*
 * Relays trigger events from one of a pickup's colliders: an outer collider shows or hides the
 * pickup's label, and an inner one attempts the catch.
 */
namespace Assets.Scripts.Scenes.Endless
{
    using Assets.Scripts.IOToolkit.Views;

    public class CatchableColliderView : ViewBase
    {
        public CatchableView View;

        public bool IsOuter;

        public virtual void TriggerEnter()
        {
            if (this.IsOuter)
            {
                this.View.ShowInfo();
            }
            else
            {
                this.View.ProcessCatch();
            }
        }

        public virtual void TriggerExit()
        {
            if (this.IsOuter)
            {
                this.View.HideInfo();
            }
        }
    }
}
