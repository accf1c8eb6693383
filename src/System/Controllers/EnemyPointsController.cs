using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;

namespace Assets.Scripts.System.Controllers
{
    /// <summary>
    /// Points a kill is worth: a tenth of the enemy's starting health, at least one.
    /// </summary>
    public class EnemyPointsController
    {
        private const float PointsPerHealth = 0.1f;

        public float GetSpacecraftKillPoints(Spacecraft spacecraft)
        {
            var health = spacecraft.InitialHealth ?? spacecraft.MaxHealth ?? 0f;
            return Mathf.Max(1f, health * PointsPerHealth);
        }
    }
}
