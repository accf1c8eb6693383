/*
 * Belly part of the Homunculus: it blinks a brief red tint when hit and, when it explodes,
 * scatters its teeth with random physics before running the shared part explosion.
 */
using System.Collections;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class HomunculusBelly : HomunculusPartView
    {
        public GameObject TeethContainerGameObject;

        protected override IEnumerator HitBlinking(SpriteRenderer sRenderer)
        {
            // Red tint for 0.05 s, then ResetColor restores the renderer.
            sRenderer.color = new Color(1f, 0.3f, 0.3f, 1f);
            yield return new WaitForSeconds(0.05f);
            sRenderer.ResetColor();
        }

        public override void Explode()
        {
            // Each tooth gets a Rigidbody2D if it has none, stops animating, starts fading, and is
            // flung with a random impulse and spin from the -30 to 30 range, slowed by a drag of
            // 1.
            foreach (Transform tooth in TeethContainerGameObject.transform)
            {
                var go = tooth.gameObject;
                var rb2d = go.GetComponent<Rigidbody2D>();
                if (!rb2d)
                {
                    rb2d = go.AddComponent<Rigidbody2D>();
                }

                go.GetComponent<Animator>().enabled = false;
                go.AddComponent<FadeOutBehaviour>();

                rb2d.drag = 1f;
                rb2d.AddForce(
                    new Vector2(RandomHelpers.Range(-30, 30), RandomHelpers.Range(-30, 30)),
                    ForceMode2D.Impulse);
                rb2d.AddTorque(RandomHelpers.Range(-30, 30));
            }
            
            base.Explode();
        }
    }
}
