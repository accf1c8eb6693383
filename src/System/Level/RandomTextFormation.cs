using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationFactories;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Level
{
    /// <summary>
    /// A short random word written in debris, drifting across the screen from the right. Endless
    /// mode adds it every tenth wave (WaveGenerator.GenerateLevel with attachText); MinLevel -1
    /// keeps it out of the level pools.
    /// </summary>
    public class RandomTextFormation : FormationFactoryBase<FormationConfiguration>
    {
        private const float PixelSize = 0.6f;
        private const float Speed = 2f;

        private static readonly string[] Words = { "HI", "GO", "WOW", "YAY" };

        /// <summary>
        /// Each letter is 3 columns by 5 rows, top row first; '#' marks a ship.
        /// </summary>
        private static readonly Dictionary<char, string[]> Font = new Dictionary<char, string[]>
        {
            { 'A', new[] { "###", "#.#", "###", "#.#", "#.#" } },
            { 'G', new[] { "###", "#..", "#.#", "#.#", "###" } },
            { 'H', new[] { "#.#", "#.#", "###", "#.#", "#.#" } },
            { 'I', new[] { "###", ".#.", ".#.", ".#.", "###" } },
            { 'O', new[] { "###", "#.#", "#.#", "#.#", "###" } },
            { 'W', new[] { "#.#", "#.#", "#.#", "###", "#.#" } },
            { 'Y', new[] { "#.#", "#.#", ".#.", ".#.", ".#." } }
        };

        public RandomTextFormation() : base(FormationHelpers.NoLevel)
        {
            Configuration = new FormationConfiguration
            {
                EnemyModel = EnemyModel.Debris,
                EnemySubModel = EnemySubModel.DesertedDebris
            };
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var word = Words.Shuffle().First();
            var pixels = GetPixels(word).ToList();
            var template = GetEnemies(options, Configuration.EnemyModel, Configuration.EnemySubModel, 1).First();
            var spacecrafts = CreateNewSpacecraftsOf(template, pixels.Count);
            var start = ScreenHelpers.MiddleRightSpawnPoint;
            for (var i = 0; i < pixels.Count; i++)
            {
                spacecrafts[i].EnemyConfiguration.Path = new LinearHorizontalTransientPath(start + pixels[i] * PixelSize);
                spacecrafts[i].Speed = Speed;
            }

            return new SpawnAllAtOnceFormationSpawner(spacecrafts, 0f);
        }

        /// <summary>
        /// The ship positions of the word, in pixel units, centred on y = 0 and starting at x = 0.
        /// </summary>
        private static IEnumerable<Vector2> GetPixels(string word)
        {
            for (var letter = 0; letter < word.Length; letter++)
            {
                var glyph = Font[word[letter]];
                for (var row = 0; row < glyph.Length; row++)
                {
                    for (var column = 0; column < glyph[row].Length; column++)
                    {
                        if (glyph[row][column] == '#')
                        {
                            yield return new Vector2(letter * 4 + column, 2 - row);
                        }
                    }
                }
            }
        }
    }
}
