/*
 * Hands Text to a TextAnimator once, Delay seconds after the first Update.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Components.Ui;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class SetOnTextAnimator : ViewBase
    {
        public TextAnimator Animator;
        public float Delay;
        public string Text;

        /// <summary>
        /// 0 means not yet scheduled and -1 means already done; any other value is the time the
        /// text is due.
        /// </summary>
        private float _time;

        private void Update()
        {
            if (_time == -1)
            {
                return;
            }

            if (_time == 0)
            {
                _time = Time.time + Delay;
            }

            if (Time.time > _time)
            {
                _time = -1;
                // Animator must be assigned; this runs once, after which the -1 state stops all
                // further work.
                Animator.Text = Text;
            }
        }
    }
}
