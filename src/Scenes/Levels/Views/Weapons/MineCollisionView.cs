/*
 * Collision hook on a mine: a projectile collision calls the sibling MineView's PrepToExplode and
 * returns its result.
 */
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class MineCollisionView : CollisionAwareProjectile
    {
        private MineView _mineView;

        protected override void Awake()
        {
            base.Awake();
            _mineView = GetComponent<MineView>();
        }

        public override bool OnProjectileCollision() => _mineView.PrepToExplode();
    }
}
