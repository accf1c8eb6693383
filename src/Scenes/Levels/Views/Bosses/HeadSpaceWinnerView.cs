/*
 * Head part view that reacts to a nearby player and alternates how hard it follows its target.
 * Every frame it sets the "PlayerClose" animator bool from a 180° radar with range 3. When
 * CanDivergeFromFollowingPlayer allows it, the view switches FollowTarget2NavigationModule between
 * chasing at full Torque for TimeSpentChasing seconds and resting with the torque cut to a tenth.
 */
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Navigation;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class HeadSpaceWinnerView : SpaceWinnerPartView
    {
        private static readonly Radar RadarConfig = new Radar { Angle = 180, Range = 3f };

        private RadarView _radar;
        private Animator _winnerAnimator;
        private FollowTarget2NavigationModule _pathing;
        private float _nextTimeToPerform;
        public float TimeSpentChasing = 3f;
        public float TimeNotChasing = 1.5f;
        private bool _isChasing = true;

        public float Torque { get; set; }

        protected override void Start()
        {
            base.Start();
            _radar = GetComponentInChildren<RadarView>();
            _radar.Setup(RadarConfig);
            _winnerAnimator = GetComponent<Animator>();
            _pathing = GetComponent<FollowTarget2NavigationModule>();
        }

        private void Update()
        {
            base.Update();
            UpdateEnemyNearby();
            UpdatePathing();
        }

        private void UpdatePathing()
        {
            if (!CanDivergeFromFollowingPlayer)
            {
                // While divergence is not allowed, the torque is held at full Torque every frame
                // and no timer runs.
                _pathing.Torque = Torque;
                return;
            }
            // A zero value means no timer is running, so a new chasing window starts now.
            if (_nextTimeToPerform == 0f)
            {
                _nextTimeToPerform = Time.time + TimeSpentChasing;
            }
            if (_nextTimeToPerform > Time.time)
            {
                return;
            }
            if (_isChasing)
            {
                // Rest length is TimeNotChasing plus a share that shrinks as the random pick
                // grows. With TimeNotChasing 1.5 and 6 parents, the pick lies between 3 and 6 and
                // a pick of 3 gives 2 seconds. Max(1, …) prevents division by zero when the parent
                // count is 0 or 1.
                _nextTimeToPerform = Time.time + TimeNotChasing + TimeNotChasing / Mathf.Max(1, RandomHelpers.Range(Part.Parent.Count / 2, Part.Parent.Count));
                _isChasing = false;
                // This divides the current torque by 10; the full Torque is restored when chasing
                // resumes.
                _pathing.Torque /= 10f;
            }
            else
            {
                // Clearing the timer makes the next call start a fresh TimeSpentChasing window.
                _nextTimeToPerform = 0f;
                _isChasing = true;
                _pathing.Torque = Torque;
            }
        }

        private void UpdateEnemyNearby()
        {
            var playerClose = false;
            if (_radar.Target != null)
            {
                _radar.Setup(RadarConfig);
                playerClose = true;
            }
            // The bool is written every frame, so it turns false as soon as the radar has no
            // target.
            _winnerAnimator.SetBool("PlayerClose", playerClose);
        }
    }
}
