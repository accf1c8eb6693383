/*
 * An arc described by a center, an angle interval and a radius.
 */
using UnityEngine;

namespace Assets.Scripts.System.Models
{
    public class Arch
    {
        public Vector2 Center{get;set;}
        public Interval AnglesInterval {get;set;}
        public float Radius {get;set;}
    }
}
