using Assets.Scripts.System.Level.Model;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// An attracter (or a repeller, with ReverseForce) flying from SpawnPoint to StaticPoint,
    /// with NumberOfCompaionPairs pairs of companions placed OffsetSpawn / OffsetStatic apart on
    /// either side of it.
    /// </summary>
    public class AttractersInRowConfig : FormationConfiguration
    {
        public int NumberOfCompaionPairs { get; set; }
        public float AttractionRadius { get; set; }
        public bool ReverseForce { get; set; }
        public float BaseSpeed { get; set; }
        public Vector2 OffsetSpawn { get; set; }
        public Vector2 OffsetStatic { get; set; }
        public Vector2 SpawnPoint { get; set; }
        public Vector2 StaticPoint { get; set; }
    }
}
