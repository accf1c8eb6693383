/*
 * Gives a Rigidbody2D one constant velocity at Initialize, moving across a line that runs through
 * the world origin.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class LinearPathingBehaviour : MonoBehaviour
    {
        # region fields

        private Rigidbody2D _rigidbody2D;
        # endregion

        # region methods

        private void Awake()
        {
            _rigidbody2D = GetComponent<Rigidbody2D>();
        }

        /// <summary>
        /// The velocity runs along (y, -x) of perpendicularTo, signed by the 2D cross product of
        /// perpendicularTo with the position. For example, with perpendicularTo (1,0) and the
        /// object at (0,1), side is 1 and velocity is (0,-1)*speed, so the object heads toward the
        /// x axis.
        /// </summary>
        public void Initialize(float speed, Vector2 perpendicularTo)
        {
            var perpendicular = new Vector2(perpendicularTo.y, -perpendicularTo.x);
            var A = Vector2.zero;
            var c = transform.position;

            var side = ((perpendicularTo.x - A.x) * (c.y - A.y) - (perpendicularTo.y - A.y) * (c.x - A.x));

            // Mathf.Sign returns 1 for zero, so an object exactly on the line moves along
            // +perpendicular. The velocity is set only once here and is never corrected, so the
            // object keeps going past the line.
            _rigidbody2D.velocity = perpendicular.normalized * speed * Mathf.Sign(side);

        }

        # endregion
    }
}
