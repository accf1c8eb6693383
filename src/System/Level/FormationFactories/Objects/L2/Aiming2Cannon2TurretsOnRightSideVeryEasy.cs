/*
 * Narrows the TurretsOnRightSideBase defaults for level 2: one spacecraft, MaxY 0.8 and the
 * TurretHex3 turret.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using strange.extensions.context.api;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class Aiming2Cannon2TurretsOnRightSideVeryEasy : TurretsOnRightSideBase
    {
        /// <summary>
        /// These assignments run after the base constructor, so they override its values for these
        /// three members.
        /// </summary>
        public Aiming2Cannon2TurretsOnRightSideVeryEasy() : base(2)
        {
            MaxY = 0.8f;
            NumberOfSpacecrafts = 1;
            Turret = TurretName.TurretHex3;
        }
    }
}
