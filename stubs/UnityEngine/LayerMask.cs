// Stand-in for the Unity engine (UnityEngine.LayerMask): a plain headless replacement, not the engine.
// The layer table holds Unity's built-in layers and the layer names the scripts use.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly string[] names =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "Player", "Enemies", "PlayerProjectiles", "EnemyProjectiles", "Drones", "DronesEnemy", "PlayerDash", "EnemyDash"
        };

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            return Array.IndexOf(names, layerName);
        }

        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < names.Length ? names[layer] : string.Empty;
        }

        public static int GetMask(params string[] layerNames)
        {
            var mask = 0;
            foreach (var name in layerNames)
            {
                var layer = NameToLayer(name);
                if (layer >= 0) mask |= 1 << layer;
            }
            return mask;
        }
    }
}
