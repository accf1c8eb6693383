/*
 * Configures the shared aiming-cannon and central-attracter aggregator with the values 7 and 5.
 * All placement and spawning logic is in that base.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    public class Aiming2Cannons2TurretsOnRightCornersAndAttracterInCenterHard : Aiming2Cannons2TurretsOnRightCornersAndAttracterInCenterAggregatorBase
    {
        public Aiming2Cannons2TurretsOnRightCornersAndAttracterInCenterHard() : base(7, 5)
        {
        }
    }
}
