/*
 * Sets TurretsOnRightSideBase to three TurretQuad3 turrets with MaxY 0.8 after base(4). The class
 * defines nothing else, so all formation building comes from the base.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using UnityEngine;
using Random = System.Random;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class Aiming3Missile3TurretsOnRightSideHard : TurretsOnRightSideBase
    {
        public Aiming3Missile3TurretsOnRightSideHard() : base(4)
        {
            MaxY = 0.8f;
            NumberOfSpacecrafts = 3;
            Turret = TurretName.TurretQuad3;
        }
    }
}
