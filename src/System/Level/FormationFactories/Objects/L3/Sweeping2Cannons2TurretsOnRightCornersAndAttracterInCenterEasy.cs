/*
 * Sets up SweepingTurretsOnRightCornersAndAttracterInCenterAggregatorBase with arguments 3 and 2.
 * The class adds no members; everything else comes from the base.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class Sweeping2Cannons2TurretsOnRightCornersAndAttracterInCenterEasy: SweepingTurretsOnRightCornersAndAttracterInCenterAggregatorBase
    {
        public Sweeping2Cannons2TurretsOnRightCornersAndAttracterInCenterEasy() : base(3,2)
        {
        }
    }
}
