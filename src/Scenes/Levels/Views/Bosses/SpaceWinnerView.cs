/*
 * Runs a segmented boss made of worms, which are ordered lists of parts with the head first and a
 * tail last, and reshapes those worms as parts are destroyed. Start subscribes to the
 * part-destroyed event and configures the single starting worm. Each destroyed part is handled by
 * ReportPartDestroyed, which finishes a two-part worm, bridges the gap left by a body part, splits
 * a worm in two, or promotes a body part to a new head or tail. ConfigureWorm is then called to
 * reset sprite order, speed, torque and fire rate from how long each worm still is compared with
 * the starting length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Levels.Models.Signals;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Navigation;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Scenes.Levels.Views.Bosses
{
    public class SpaceWinnerView : SpacecraftView
    {
        /// <summary>
        /// Views for the live parts, searched by model in GetWinnerPartView; Spawn swaps a promoted
        /// part's old view for its new one here.
        /// </summary>
        public List<SpaceWinnerPartView> WinnerParts { get; private set; } = new List<SpaceWinnerPartView>();
        private IShakingBehaviour _mainCamShakingBehaviour;

        [Inject]
        public SpawnController SpawnController { set; get; }
        
        [Inject]
        public SpacecraftTookDamageSignal SpacecraftTookDamageSignal { set; get; }

        public SpaceWinner SpaceWinner;
        /// <summary>
        /// Length of the starting worm; every speed, torque and fire-rate interpolation divides a
        /// worm's current length by it.
        /// </summary>
        private int _initialPartCount;

        protected override void Start()
        {
            base.Start();

            // The event passes the sender as well as the part; only the destroyed part is
            // forwarded.
            SpaceWinner.OnPartDestroyed += (w, p) =>
            {
                ReportPartDestroyed(p);
            };
            
            // Configure the one and only worm.
            var singleWorm = SpaceWinner.Worms.First();
            _initialPartCount = singleWorm.Count;
            ConfigureWorm(singleWorm);

            _mainCamShakingBehaviour = CamShakeHelpers.GetShakingBehaviour();
        }

        public void ReportPartDestroyed(SpaceWinnerPart winnerPart)
        {
            _mainCamShakingBehaviour.StartShake(CamShakeHelpers.Medium);
            var affectedWorm = winnerPart.Parent;

            #region Winner dies

            // A worm with only the destroyed part and one other cannot be reshaped: the worm is
            // dropped and the remaining part is sent damage equal to twice its health. This branch
            // returns before the view cleanup and reconfiguration at the end of the method.
            if (winnerPart.Parent.Count == 2)
            {
                SpaceWinner.Worms.Remove(affectedWorm);
                var restPart = affectedWorm.First(p => p != winnerPart);
                affectedWorm.Clear();

                SpacecraftTookDamageSignal.Dispatch(new DamageInfo
                {
                    Damage = restPart.Health*2,
                    Target = restPart
                });
                
                return;
            }

            #endregion

            #region BODY

            if (winnerPart.PartType == SpaceWinnerPartType.Body)
            {
                // The index is taken while the destroyed part is still in the list, so both
                // neighbours are at partIndex-1 and partIndex+1.
                var partIndex = affectedWorm.IndexOf(winnerPart);

                // CASE 1: Adjust the head part footing.
                if (partIndex == 1)
                {
                    // The part right behind the head was destroyed: part 2 is attached straight to
                    // the head at 0.
                    AttachNextPartToIndex(affectedWorm, 1);
                }
                // CASE 2: Adjust the tail part footing.
                else if (partIndex == affectedWorm.Count - 2)
                {
                    // The part just before the tail was destroyed: the tail is attached to the
                    // part at Count-3.
                    AttachNextPartToIndex(affectedWorm, affectedWorm.Count - 2);
                }
                else
                {
                    // CASE 3: One of the parts in the middle has been destroyed.
                    SpaceWinner.Worms.Remove(affectedWorm);
                    // The destroyed part is left out of both halves. For [H,B1,B2,B3,B4,T] with B2
                    // at index 2, the first worm gets [H,B1] (indices 0..1) and the second gets
                    // [B3,B4,T] (indices 3..5). The middle case is only reached for index 2 to
                    // Count-3, so each half keeps at least one part next to its existing head or
                    // tail that can be promoted.
                    var firstPartOfNewWorm = CreateWorm(affectedWorm, 0, partIndex);
                    var secondPartOfNewWorm = CreateWorm(affectedWorm, partIndex + 1, affectedWorm.Count);
                    affectedWorm.Clear();

                    // With the example above, B3 becomes the head of the second worm and B1
                    // becomes the tail of the first.
                    SpawnHead(secondPartOfNewWorm);
                    SpawnTail(firstPartOfNewWorm);

                    SpaceWinner.Worms.Add(secondPartOfNewWorm);
                    SpaceWinner.Worms.Add(firstPartOfNewWorm);

                    ConfigureWorm(secondPartOfNewWorm);
                    ConfigureWorm(firstPartOfNewWorm);
                    return;
                }
            }

            #endregion

            #region HEAD

            else if (winnerPart.PartType == SpaceWinnerPartType.Head)
            {
                // The destroyed head is still at index 0, so the first body part after it is
                // promoted and takes over the front.
                SpawnHead(affectedWorm);
            }

            #endregion

            #region TAIL

            else
            {
                // The last body part before the destroyed tail is promoted to be the new tail.
                SpawnTail(affectedWorm);
            }

            #endregion
            
            // Clean up configurations.
            WinnerParts.Remove(GetWinnerPartView(winnerPart));
            // The part is removed only after spawning and attaching, because those steps look
            // parts up by index and by view while the destroyed part is still in place.
            affectedWorm.Remove(winnerPart);
        
            ConfigureWorm(affectedWorm);
        }

        #region Cases

        private void SpawnTail(SpaceWinnerWorm wormWithHead)
        {
            // Changes the model's type before Spawn, so the replacement view is built as a tail.
            // The new tail is then attached to the part in front of it.
            var newTailPart = wormWithHead.Last(p => p.PartType == SpaceWinnerPartType.Body);
            newTailPart.PartType = SpaceWinnerPartType.Tail;
            Spawn(newTailPart);

            Attach(newTailPart, wormWithHead[wormWithHead.IndexOf(newTailPart) - 1]);
        }

        private void SpawnHead(SpaceWinnerWorm wormWithTail)
        {
            // Promotes the first body part. The part behind it is attached to it, so the rest of
            // the chain follows the new head.
            var newHeadPart = wormWithTail.First(p => p.PartType == SpaceWinnerPartType.Body);
            newHeadPart.PartType = SpaceWinnerPartType.Head;
            Spawn(newHeadPart);

            Attach(wormWithTail[wormWithTail.IndexOf(newHeadPart) + 1], newHeadPart);
        }

        /// <summary>
        /// Create a view from the new <paramref name="part"/> and replace
        /// the old view of that part with it.
        /// </summary>
        void Spawn(SpaceWinnerPart part)
        {
            // The old view must still be in WinnerParts here. Its sibling index, sprite order and
            // Rigidbody2D velocity carry over to the new view, so the swap keeps the same layering
            // and motion.
            var oldPartView = GetWinnerPartView(part);
            var newPartView = SpawnController.SpawnSpaceWinnerPart(part, SpaceWinner, oldPartView, this);

            var siblingIndex = oldPartView.transform.GetSiblingIndex();
            newPartView.transform.SetSiblingIndex(siblingIndex);

            // MODIFY order
            newPartView.SetSpritesOrder(part.Order);

            var vel = oldPartView.GetComponent<Rigidbody2D>().velocity;
            newPartView.GetComponent<Rigidbody2D>().velocity = vel;
            
            // The old view is swapped out of WinnerParts only after its state has been copied to
            // the new view.
            oldPartView.DetachAndExplode();
            WinnerParts.Remove(oldPartView);
            WinnerParts.Add(newPartView);
            newPartView.Grow();
        }

        /// <summary>
        /// Copies parts from the half-open range [startIdx, endIdx) into a new worm and moves each
        /// part's Parent to it. The old worm is cleared by the caller.
        /// </summary>
        private SpaceWinnerWorm CreateWorm(SpaceWinnerWorm old, int startIdx, int endIdx)
        {
            var worm = new SpaceWinnerWorm(SpaceWinner);
            for (int i = startIdx; i < endIdx; i++)
            {
                var part = old[i];
                part.Parent = worm;
                worm.Add(part);
            }

            return worm;
        }

        #endregion
        
        #region Helper methods

        private void AttachNextPartToIndex(SpaceWinnerWorm worm, int i)
        {
            // Skips the part at index i, joining the part after it to the part before it.
            SpaceWinnerPart toConnectPart = worm.ElementAt(i + 1),
                            parentPart = worm.ElementAt(i - 1);

            Attach(toConnectPart, parentPart);
        }

        private void Attach(SpaceWinnerPart toConnectPart, SpaceWinnerPart parentPart)
        {
            var partView = GetWinnerPartView(toConnectPart);
            var parentPartView = GetWinnerPartView(parentPart);
            partView.AttachTo(parentPartView);
        }

        /// <summary>
        /// Gives the head sort order 10001. Each body part with a view gets a falling order
        /// starting at 1000 and is moved to sibling index 0, and the tail takes the next value:
        /// three bodies get 1000, 999 and 998, and the tail gets 997.
        /// </summary>
        private void ConfigureWorm(SpaceWinnerWorm worm)
        {
            ConfigureHead(worm);

            var order = 1000;
            var fireInterval = SpaceWinner.WinnerConfig.FireRateInterval;
            foreach (var body in worm.Skip(1).Where(p => p.PartType != SpaceWinnerPartType.Tail))
            {
                var w = WinnerParts.FirstOrDefault(partView => partView.Part == body);

                body.Order = order;
                // Unity's bool conversion is false for a null or destroyed view; in that case the
                // order is not lowered and the part's view is left as it is.
                if ((bool) w)
                {
                    w.transform.SetSiblingIndex(0);
                    w.SetSpritesOrder(order--);
                }

                // The fire period is interpolated by the worm's share of the starting length: a
                // worm with 5 of 10 starting parts gets the value halfway between Start and End.
                body.EnemyFiringConfiguration.FirePeriod = Mathf.Lerp(fireInterval.Start, fireInterval.End,
                    (float) worm.Count / _initialPartCount);
            }

            // Picks the longest worm, taking the earliest one on a tie. The loop below runs over
            // all head views, not just this worm's.
            var mostOrderedInitialWorm = SpaceWinner.Worms.OrderByDescending(w => w.Count).First();
            var tail = worm.First(p => p.PartType == SpaceWinnerPartType.Tail);
            var tailView = WinnerParts.FirstOrDefault(w => w.Part == tail);
            tailView.SetSpritesOrder(order);

            foreach (var headPart in WinnerParts.Where(p => p.Part.IsHead))
            {
                // Only the head of the longest worm is kept from diverging from following the
                // player.
                headPart.CanDivergeFromFollowingPlayer = headPart.Part.Parent != mostOrderedInitialWorm;
            }

        }

        private void ConfigureHead(SpaceWinnerWorm worm)
        {
            var head = worm.First();
            var headView = GetWinnerPartView(head);
            headView.SetSpritesOrder(10001); // Always has the highest sprite order.

            var headTorqueInterval = SpaceWinner.WinnerConfig.HeadTorqueInterval;
            var speedInterval = SpaceWinner.WinnerConfig.SpeedInterval;
            // A full-length worm gives 1, so it uses the End values; shorter worms move toward
            // Start, and Mathf.Lerp clamps the factor to 0..1.
            var percentage = (float) worm.Count / _initialPartCount;

            head.InitialSpeed = head.Speed = Mathf.Lerp(speedInterval.Start, speedInterval.End, percentage);

            var torque = Mathf.Lerp(headTorqueInterval.Start, headTorqueInterval.End, percentage);
            // The same torque is written to the navigation module and to the head view, and the
            // head view must be a HeadSpaceWinnerView.
            headView.GetComponent<FollowTarget2NavigationModule>().Torque = torque;
            (headView as HeadSpaceWinnerView).Torque = torque;
        }

        private SpaceWinnerPartView GetWinnerPartView(SpaceWinnerPart toConnectPart)
        {
            // Matches the view by its Spacecraft model and skips null entries. First throws if no
            // view matches.
            return WinnerParts.First(p => p != null && p.Spacecraft == toConnectPart);
        }

        #endregion


        private void Update()
        {
            // Waits until the boss's total health reaches zero.
            if (SpacecraftTookDamageSignal == null ||
                SpaceWinner.Health > 0)
            {
                return;
            }

            SpacecraftTookDamageSignal.Dispatch(new DamageInfo
            {
                Target = SpaceWinner,
                Damage = 1f
            });

            // Clearing the signal makes this final 1-point damage report go out only once.
            SpacecraftTookDamageSignal = null;
        }

        /// <summary>
        /// The boss container neither explodes nor blinks itself; both overrides do nothing.
        /// </summary>
        public override void Explode() {}
        public override void StartHitBlinking(float damage) {}
    }
}
