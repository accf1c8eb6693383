/*
 * Activates children in growing random batches. Start snapshots the children and schedules the
 * first show ShowPeriod seconds ahead. Each show shortens the period and activates one more child
 * than the previous show did. Children are never deactivated here.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class EeManagerBehaviour : ViewBase
    {
        private float _nextTime;
        private ICollection<GameObject> _children;
        private int _shows = 1;
        public float ShowPeriod = 30f;

        protected override void Start()
        {
            base.Start();
            _nextTime = Time.time + ShowPeriod;
            _children = GameObjectHelpers.GetChildren(gameObject);
        }

        private void UpdateTime()
        {
            // Halves the period down to a floor of 1 second: 30, 15, 7.5, 3.75, 1.875, then 1 from
            // there on.
            ShowPeriod = Mathf.Max(ShowPeriod / 2, 1f);
            _nextTime = Time.time + ShowPeriod;
        }

        private void Update()
        {
            if(Time.time < _nextTime)
                return;
            UpdateTime();
            // _shows starts at 1, so the batches contain 1, 2, 3 and so on children, drawn from
            // the list captured in Start.
            var toBeDisplayed = _children.InfiniteShuffle().Take(_shows);
            _shows++;
            foreach (var gameObj in toBeDisplayed)
                gameObj.SetActive(true);
        }
    }
}
