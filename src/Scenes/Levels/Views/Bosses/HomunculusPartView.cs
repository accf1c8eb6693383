/*
 * Base view for Homunculus boss parts. On Start it caches its sprite renderer, plays an eye or
 * mouth sound chosen by part type and, for a nonzero AliveTime, schedules the part to explode and
 * report itself to the WaveController. Explode sets the public Exploding flag that other parts and
 * the arm controller watch, then runs the base explosion at once or after ExplodingWaitTime.
 */
using System.Collections;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class HomunculusPartView : SpacecraftView
    {
        public SpriteRenderer SpriteRenderer { get; private set; }

        public HomunculusPart Part => Spacecraft as HomunculusPart;

        [Inject]
        public WaveController WaveController { get; set; }
        
        public bool Exploding { get; protected set; }

        public float ExplodingWaitTime;

        protected override IEnumerator HitBlinking(SpriteRenderer sRenderer)
        {
            return base.HitBlinking(sRenderer);
        }

        protected override void Start()
        {
            SpriteRenderer = GetComponent<SpriteRenderer>();
            
            base.Start();
            
            if (Part.AliveTime != 0f)
            {
                StartCoroutine(DestroyAfter(Part.AliveTime));
            }

            PlayOpenSound();
        }

        private void PlayOpenSound()
        {
            if (Part.PartType == HomunculusPartType.MediumEye
                || Part.PartType == HomunculusPartType.RegularEye
                || Part.PartType == HomunculusPartType.SmallEye)
            {
                AudioService.PlayMiscSound(MiscSound.HomunculusSmallEye);
            }
            else if (Part.PartType == HomunculusPartType.BigEye)
            {
                AudioService.PlayMiscSound(MiscSound.HomunculusBigEye);
            }
            else if (Part.PartType == HomunculusPartType.Belly)
            {
                AudioService.PlayMiscSound(MiscSound.HomunculusMouth);
            }
        }

        private IEnumerator DestroyAfter(float aliveTime)
        {
            yield return new WaitForSeconds(aliveTime);

            // A part that has already exploded is neither exploded nor reported a second time.
            if (Exploding)
            {
                yield break;
            }

            Explode();

            try
            {
                // Reported with false as the second argument; any exception from the report is
                // swallowed, so the coroutine ends quietly.
                WaveController.SpacecraftDestroyed(Spacecraft, false);
            }
            catch (global::System.Exception) { }
        }

        public override void Explode()
        {
            // Set at once even when the explosion is delayed, so watchers react before the visual
            // explosion.
            Exploding = true;

            // A zero wait explodes within this same call.
            if (ExplodingWaitTime != 0f)
            {
                StartCoroutine(ExplodeAfter(ExplodingWaitTime));
            }
            else
            {
                base.Explode();
            }
        }

        private IEnumerator ExplodeAfter(float explodingWaitTime)
        {
            yield return new WaitForSeconds(explodingWaitTime);
            base.Explode();
        }
    }
}
