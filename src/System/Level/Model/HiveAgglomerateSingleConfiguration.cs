/*
 * One hive part: its body type and a 2D offset.
 */
using UnityEngine;

namespace Assets.Scripts.System.Level.Model
{
    public class HiveAgglomerateSingleConfiguration
    {
        public HiveBodyTypes Name { get; set; }
        public Vector2 Offset { get; set; }
    }
}
