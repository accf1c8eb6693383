/*
 * Sets the firing point offset of every projectile in the pattern. None writes zero to each slot
 * and Radial writes the same radius to each. Both return the shared pattern builder so calls can
 * be chained.
 */
using UnityEngine;


namespace Assets.Scripts.System.Factories.Weapons.Patterns.PropertyBuilders
{
	public class ProjectilePatternOffsetsBuilder {
		private ProjectilePatternBuilder _patternBuilder;
		public ProjectilePatternOffsetsBuilder(ProjectilePatternBuilder patternBuilder) {
			_patternBuilder = patternBuilder;
		}
		
		public ProjectilePatternBuilder None() {
			for (var i = 0; i < _patternBuilder.ProjectilePattern.NumberOfProjectiles; i++) {
				_patternBuilder.ProjectilePattern.FiringPointOffsets[i] = 0;
			}

			return _patternBuilder;
		}

		public ProjectilePatternBuilder Radial(float radius) {
			
			for (var i = 0; i < _patternBuilder.ProjectilePattern.NumberOfProjectiles; i++) {
				_patternBuilder.ProjectilePattern.FiringPointOffsets[i] = radius;
			}

			return _patternBuilder;
		}
	}
}
