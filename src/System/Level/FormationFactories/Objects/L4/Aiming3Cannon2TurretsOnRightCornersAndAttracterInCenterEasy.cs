/*
 * Sets up Aiming2Cannons2TurretsOnRightCornersAndAttracterInCenterAggregatorBase with arguments 4
 * and 2. The class adds no members; the base builds the formation.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class Aiming3Cannon2TurretsOnRightCornersAndAttracterInCenterEasy: Aiming2Cannons2TurretsOnRightCornersAndAttracterInCenterAggregatorBase
    {
        public Aiming3Cannon2TurretsOnRightCornersAndAttracterInCenterEasy(): base(4,2)
        {
        }
    }
}
