using System;
using Assets.Scripts.System.Models.Weapons;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace Assets.Scripts.System.Factories.Weapons.Patterns.PropertyBuilders
{
	/// <summary>
	/// Fills ProjectilePattern.Rotations for each projectile and records layer data on the shared
	/// pattern builder. Every public method returns that builder so calls can be chained.
	/// </summary>
	public class ProjectilePatternAnglesBuilder {
		private ProjectilePatternBuilder _patternBuilder;

		public ProjectilePatternAnglesBuilder(ProjectilePatternBuilder patternBuilder) {
			_patternBuilder = patternBuilder;
		}

		public ProjectilePatternBuilder Radial() {
			// This is integer division, so 360 / 7 gives 51 and the angles run 0 to 306, leaving a
			// wider gap before 360. Zero projectiles makes this divide by zero.
			var step = 360 / _patternBuilder.ProjectilePattern.NumberOfProjectiles;
			for (var i = 0; i < _patternBuilder.ProjectilePattern.NumberOfProjectiles; i++) {
				var rotationZAxis = step * i;
				_patternBuilder.ProjectilePattern.Rotations[i] = Quaternion.Euler(0, 0, rotationZAxis);
			}

			// In a radial pattern all projectiles form one layer, so the layer size is the
			// projectile count.
			_patternBuilder.MaxNumberOfProjectilesInALayer = _patternBuilder.ProjectilePattern.NumberOfProjectiles;
			return _patternBuilder;
		}

		public ProjectilePatternBuilder Sequential(int initialAngle, int stepAngle) {
			AllSequential(initialAngle, 360, stepAngle);
			return _patternBuilder;
		}

		public ProjectilePatternBuilder Sequential(int initialAngle, int finalAngle, int stepAngle) {
			AllSequential(initialAngle, finalAngle, stepAngle);
			return _patternBuilder;
		}


		private void AllSequential(int initialAngle, int finalAngle, int stepAngle) {
			// if we are going between the same value using a non-zero step, forcefully paternize it by stopping one degree before
			if (Mathf.Abs(initialAngle) == Mathf.Abs(finalAngle) - 360) finalAngle -= 1;
			
			// if angle is negative calculate the relative values
			if (stepAngle < 0) {
				finalAngle = -finalAngle;
			}

			var currentAngle = initialAngle;
			var angleVariations = new List<int>();

			var index = 0;
			// Collects every angle from the start to the final angle, both ends included. For
			// example, 0 to 90 in steps of 30 gives 0, 30, 60, 90.
			while (stepAngle < 0 ? currentAngle >= finalAngle : currentAngle <= finalAngle) {
				angleVariations.Add(currentAngle);
				index ++;
				currentAngle = initialAngle + index * stepAngle;
			}

			// Projectiles cycle through the angle list. With 6 projectiles and 4 angles,
			// projectiles 4 and 5 reuse 0 and 30.
			for (var i = 0; i < _patternBuilder.ProjectilePattern.NumberOfProjectiles; i++) {
				currentAngle = angleVariations.ElementAt(i % angleVariations.Count);
				_patternBuilder.ProjectilePattern.Rotations[i] = Quaternion.Euler(0, 0, currentAngle);

				// increase layer number only on first spawn
				if (currentAngle == angleVariations.ElementAt(0)) {
					_patternBuilder.NumberOfLayers++;
				}
			}

			// The layer size is the number of distinct angles. The speed and lifetime multipliers
			// read it later to find each projectile's layer.
			_patternBuilder.MaxNumberOfProjectilesInALayer = angleVariations.Count;
		}

		/// <summary>
		/// Points every projectile along 0 degrees and leaves the layer data unchanged.
		/// </summary>
		public ProjectilePatternBuilder None() {
			for (var i = 0; i < _patternBuilder.ProjectilePattern.NumberOfProjectiles; i++) {
				_patternBuilder.ProjectilePattern.Rotations[i] = Quaternion.Euler(0, 0, 0);
			}
			return _patternBuilder;
		}
	}
}
