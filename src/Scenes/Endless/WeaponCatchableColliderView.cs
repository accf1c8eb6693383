/*
 * Collider for one slot zone of a weapon pickup: it reports its slot Index on enter and exit and
 * never triggers a catch itself.
 */
namespace Assets.Scripts.Scenes.Endless
{
    public class WeaponCatchableColliderView : CatchableColliderView
    {
        public WeaponCatchableView WeaponView;

        public int Index;

        public override void TriggerEnter()
        {
            this.WeaponView.ShowInfo(this.Index);
        }

        public override void TriggerExit()
        {
            this.WeaponView.HideInfo(this.Index);
        }
    }
}
