using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// NumberOfTurrets turrets of type Turret on the right side, and NumberOfAttracterPairs pairs
    /// of repellers on the top and bottom edges, AttracterOffset from the centre, pushing within
    /// AttracterRadius.
    /// </summary>
    public class TurretsOnRightSideAndRepellerInEdgesAggregatorConfiguration : FormationConfiguration
    {
        public Vector2 AttracterOffset { get; set; }
        public float AttracterRadius { get; set; }
        public int NumberOfAttracterPairs { get; set; }
        public int NumberOfTurrets { get; set; }
        public TurretName Turret { get; set; }
    }
}
