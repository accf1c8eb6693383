// Stand-in for the Unity engine (UnityEngine.UI.Selectable): a plain headless replacement, not the engine.
// Enabled selectables are listed, as Unity lists them, so that navigation can find its neighbours:
// an explicit navigation names them, an automatic one (horizontal, vertical or both) takes the
// enabled selectable that lies most nearly in the direction, nearest first, from the centres.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        private static readonly List<Selectable> s_List = new List<Selectable>();

        [SerializeField] private ColorBlock m_Colors = ColorBlock.Default;
        [SerializeField] private Navigation m_Navigation = new Navigation { mode = Navigation.Mode.Automatic };

        public ColorBlock colors
        {
            get { return m_Colors; }
            set { m_Colors = value; }
        }

        public Navigation navigation
        {
            get { return m_Navigation; }
            set { m_Navigation = value; }
        }

        protected virtual void OnEnable()
        {
            s_List.Add(this);
        }

        protected virtual void OnDisable()
        {
            s_List.Remove(this);
        }

        public Selectable FindSelectableOnLeft()
        {
            return Find(m_Navigation.selectOnLeft, Navigation.Mode.Horizontal, -Vector3.right);
        }

        public Selectable FindSelectableOnRight()
        {
            return Find(m_Navigation.selectOnRight, Navigation.Mode.Horizontal, Vector3.right);
        }

        public Selectable FindSelectableOnUp()
        {
            return Find(m_Navigation.selectOnUp, Navigation.Mode.Vertical, Vector3.up);
        }

        public Selectable FindSelectableOnDown()
        {
            return Find(m_Navigation.selectOnDown, Navigation.Mode.Vertical, -Vector3.up);
        }

        private Selectable Find(Selectable explicitOne, Navigation.Mode axis, Vector3 direction)
        {
            if (m_Navigation.mode == Navigation.Mode.Explicit)
                return explicitOne;
            return (m_Navigation.mode & axis) != 0 ? FindSelectable(transform.rotation * direction) : null;
        }

        public Selectable FindSelectable(Vector3 dir)
        {
            dir = dir.normalized;
            var from = transform.position;
            var maxScore = float.NegativeInfinity;
            Selectable bestPick = null;
            foreach (var sel in s_List)
            {
                if (sel == this || sel == null || sel.navigation.mode == Navigation.Mode.None)
                    continue;
                var toward = sel.transform.position - from;
                var dot = Vector3.Dot(dir, toward);
                if (dot <= 0)
                    continue;
                var score = dot / toward.sqrMagnitude;
                if (score > maxScore)
                {
                    maxScore = score;
                    bestPick = sel;
                }
            }
            return bestPick;
        }
    }
}
