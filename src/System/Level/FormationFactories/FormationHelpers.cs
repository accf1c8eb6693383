/*
 * Lays out a group of ships in a V shape by giving each ship a path that starts at its own offset
 * from a shared point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity;
using Assets.Scripts.Unity.Helpers;
using Newtonsoft.Json;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public static class FormationHelpers
    {
        /// <summary>
        /// Marker level value of -1, passed as the minimum level by formations such as
        /// HorizontalStepWaveMinionSwarmFormationLight.
        /// </summary>
        public const int NoLevel = -1;
        public static void ApplyVFormation(Vector2 startPoint, ICollection<Spacecraft> spacecrafts, float xOffset, float yOffset, Func<Vector2, Path> pathFactory)
        {
            // The counter starts at -(Count / 2) with integer division, and Abs keeps every x
            // offset on one side. For 5 ships with offsets 1 and 1, the starts are (2,-2), (1,-1),
            // (0,0), (1,1) and (2,2), so the tip is at startPoint.
            var vSizer = -(spacecrafts.Count / 2);
            for (var j = 0; j < spacecrafts.Count; j++)
            {
                var spacecraft = spacecrafts.ElementAt(j);
                var fingerOffset = new Vector2(Math.Abs(xOffset * vSizer), yOffset * vSizer);
                spacecraft.EnemyConfiguration.Path = pathFactory((startPoint + fingerOffset));
                vSizer++;
            }
        }
    }
}
