/*
 * Turns a held axis into repeated discrete steps: GetAxis returns the raw value on allowed frames
 * and 0 otherwise, and the step rate rises the longer the axis is held.
 */
using System;
using Assets.Scripts.IOToolkit.Input;
using UnityEngine;

namespace Assets.Scripts.Unity.Services
{
    public class AxisHoldController
    {
        private readonly string _axis;
        private readonly float _threshold;
        private float _nextPeriod;

        private float _timeInThreshold;
        private float _lastCheckTime;
        private readonly int _multiplier;

        public AxisHoldController(string axis, float threshold, bool invert = false)
        {
            _axis = axis;
            _threshold = threshold;
            _multiplier = (invert) ? -1 : 1;
        }

        public virtual float GetAxis(float operationsPerSecond, float accelerationPerSecond = 1)
        {
            var joy = false;
            var rawInput = InputController.GetAxisRawAndType(_axis, out joy) * _multiplier;

            var absInput = Mathf.Abs(rawInput);

            // Unscaled time keeps the repeat rate working while timeScale is zero.
            _timeInThreshold += Time.unscaledTime - _lastCheckTime;
            _lastCheckTime = Time.unscaledTime;

            // Joystick input passes at any nonzero value; keyboard input must reach the threshold.
            if ((absInput < _threshold && joy == false) || absInput == 0)
            {
                _timeInThreshold = 0;
                _nextPeriod = 0;
                return 0;
            }

            // For example, 4 per second held for 2 s with acceleration 1 gives 8, so the next step
            // comes 0.125 s later.
            operationsPerSecond *= Math.Max(1, _timeInThreshold * accelerationPerSecond);

            if (_nextPeriod == 0 || Time.unscaledTime >= _nextPeriod)
            {
                _nextPeriod = Time.unscaledTime + (1 / operationsPerSecond);
                return rawInput;
            }

            return 0;
        }
    }
}
