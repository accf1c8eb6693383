/*
 * Laser that opens with an animation: OnAnimationStateEnd shows the end and body children and
 * starts a looping sound keyed by this object's hash code; Deactivate stops that sound with the
 * same key, triggers CloseGate and hides both sprites. Unlike the base Deactivate it does not
 * destroy the object, which MarkAsDestroyed does.
 */
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Services;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class GilgameshLaserProjectileView : LaserProjectileView
    {
        public void OnAnimationStateEnd()
        {
            EndGameObject.SetActive(true);
            BodyGameObject.SetActive(true);

            var config = new UniqueAudioConfig { Loop = true };

            AudioServiceView.Instance
                .PlayUnique(MiscSound.GilgameshLaser, GetHashCode().ToString(), config);
        }

        public override void MarkAsDestroyed()
        {
            Destroy(gameObject);
        }

        public override void Deactivate()
        {
            AudioServiceView.Instance.StopUnique(MiscSound.GilgameshLaser, GetHashCode().ToString());
            GetComponent<UnityEngine.Animator>().SetTrigger("CloseGate");
            EndGameObject.GetComponent<UnityEngine.SpriteRenderer>().enabled = false;
            BodyGameObject.GetComponent<UnityEngine.SpriteRenderer>().enabled = false;
        }
    }
}
