/*
 * Builds the layered background behind a level graph. It adds one tiled full-size image, then
 * concentric scenery circles centred on a point just beyond the graph's first point, one circle
 * per boss. Circle radii grow with the boss index up to the graph's extent, and the outermost
 * circle gets extra margin. Each graph point's level then gets the scenery of the smallest circle
 * that contains it, with two swaps for ship-unlock levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Components.Ui
{
    public class GraphBackgroundController : IOToolkit.Views.ViewBase
    {
        public int ScreenSizePixels = 1280;
        public int LevelRadiusOffset = 250;
        public float RotationSpeed = 0.1F;
        private float _radius;
        private List<GraphCircleBackgroundView> _circles = new List<GraphCircleBackgroundView>();

        public GameObject GraphBgCircle;

        public void Initialize(Graph<LevelDetails> graph, int nrOfBosses)
        {
            // Takes the largest absolute x or y over all points, so the extent is measured per
            // axis rather than as a distance.
            var radius = graph.Max(m => Math.Max(Math.Abs(m.Position.x), Math.Abs(m.Position.y)));
            _radius = radius;
            // Example: points reaching 1000 give a 3280-pixel square with the default screen size
            // of 1280.
            var timesTile = radius * 2f + ScreenSizePixels;

            var firstProblem = graph.FirstPoint.Position - graph.LastPoint.Position;
            // The centre lies past FirstPoint, away from LastPoint, by a fifth of the distance
            // between them. firstPointDistance is that fifth and serves as the base offset of
            // every radius.
            var fifth = graph.FirstPoint.Position + firstProblem / 5f;

            var firstPointDistance = Vector2.Distance(fifth, graph.FirstPoint.Position);
            var bigCircle = new GameObject();
            bigCircle.name = "GeneralBg";
            var generalBg = bigCircle;

            generalBg.AddUiToParent(gameObject);
            var bgImage = generalBg.AddComponent<Image>();
            bgImage.LoadSprite("Sprites/Backgrounds/Tiles/", GetNextScenery(nrOfBosses + 1));
            bgImage.preserveAspect = false;
            bgImage.type = Image.Type.Tiled;
            bigCircle.GetComponent<RectTransform>().sizeDelta = new Vector2(timesTile, timesTile);
            // Example: radius 1000, 4 bosses and firstPointDistance 100 give dr 250 and radii of
            // 1550 (1100 plus 250*1.8), 850, 600 and 350.
            var dr = _radius / nrOfBosses;

            for (var i = nrOfBosses; i > 0; i--)
            {
                var r = firstPointDistance + dr * i;
                if (nrOfBosses == i)
                {
                    CreateCircle(r + LevelRadiusOffset * 1.8f, ScenaryHelpers.ToScenery(i),
                        fifth);
                }
                else
                {
                    CreateCircle(r, ScenaryHelpers.ToScenery(i), fifth);
                }

            }
            // Circles were created largest first; reversing puts the smallest first, so
            // GetSceneryFor finds the innermost containing circle.
            _circles.Reverse();
            foreach (var point in graph)
            {
               point.Item.SceneryType = GetSceneryFor(point, fifth);  
            }
        }

        private string GetNextScenery(int nextLevel)
        {
            var lastSceneLevel = 8;
            SceneryType type = SceneryType.DeepSpace;
            // Values 1 through 8 are cast straight to SceneryType; any other value falls back to
            // DeepSpace.
            if (nextLevel <= lastSceneLevel && nextLevel >= 1)
            {
               type = (SceneryType)nextLevel;
            }

            return type.ToString();
        }

        private SceneryType GetSceneryFor(GraphPoint<LevelDetails> graphPoint, Vector3 center)
        {
            var dis = Vector2.Distance(graphPoint.Position, center);
            SceneryType result = SceneryType.None;

            foreach (var graphCircleBackgroundView in _circles)
            {
                if (graphCircleBackgroundView.Radius >= dis)
                {
                    result = graphCircleBackgroundView.SceneryType;
                    break;
                }
            }
            // Points outside every circle take the scenery of the largest circle.
            if (result == SceneryType.None)
                result = _circles.Last().SceneryType;
            
            if (graphPoint.Item.IsShipUnlock)
            {
                if (result == SceneryType.Spacestation)
                {
                    result = SceneryType.Jupiter;
                }
                else if (result == SceneryType.DestroyedSpacestation)
                {
                    result = SceneryType.AsteroidField;
                }
            }
            return result;
        }


        private void CreateCircle(float radius, SceneryType type, Vector3 center)
        {
            // Each circle is instantiated at the shared centre and then parented under this view.
            var circle = Instantiate(GraphBgCircle, center, Quaternion.identity);
            var circleComponent = circle.GetComponent<GraphCircleBackgroundView>();
            circleComponent.Radius = radius;
            circleComponent.SceneryType = type;
            circle.AddUiToParent(gameObject);
            circle.name = type.ToString();
            _circles.Add(circleComponent);
        }
    }
}
