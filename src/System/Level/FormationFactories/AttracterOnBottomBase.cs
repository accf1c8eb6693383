using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// An attracter row near the bottom edge: it enters from the right and stops in the middle of
    /// the screen, companions spread horizontally beside it.
    /// </summary>
    public class AttracterOnBottomBase : AttractersInRowBase
    {
        private const float RowY = -3.5f;

        public AttracterOnBottomBase() : base(new AttractersInRowConfig
        {
            SpawnPoint = new Vector2(12f, RowY),
            StaticPoint = new Vector2(0f, RowY),
            OffsetSpawn = new Vector2(1.5f, 0f),
            OffsetStatic = new Vector2(1.5f, 0f),
            BaseSpeed = 4f
        })
        {
        }
    }
}
