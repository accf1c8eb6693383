/*
 * Covers the end-of-run screens and the level HUD, using the hosted scene base's Start, Press,
 * Program.Run and SceneChanges. On game over, Down then Return loads the main menu. On mission
 * rewards, Return spins the roulette; once it stops and shows a reward, Return unloads the rewards
 * scene and loads game over. In a level, the health bar's width is first checked to equal the
 * player's health, and after a recorded input flies the ship into enemies it is checked again to
 * equal the lower health.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.Scenes.Levels.Ui;
using Assets.Scripts.Scenes.MissionRewards.Views;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Host;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Screens
{
    /// <summary>The screens a level ends in, and the level's HUD, reached as the host reaches them and driven by keys.</summary>
    public class RunEndKeysTests : HostedSceneTests
    {
        [Fact]
        public void TheGameOverPanelGoesDownToMainMenuAndOpensIt()
        {
            Start("GameOver");
            // Thirty idle frames let the panel appear before the keys are sent.
            Program.Run(30, new List<InputEvent>());
            Press(KeyCode.DownArrow);
            Press(KeyCode.Return);
            Program.Run(5, new List<InputEvent>());

            // SceneChanges marks a loaded scene with a leading plus and an unloaded one with a
            // minus.
            Assert.Contains("+MainMenu", SceneChanges);
        }

        [Fact]
        public void ReturnSpinsTheRewardsRouletteAndOnceItStopsMovesOnToTheGameOverPanel()
        {
            Start("MissionRewards");
            Program.Run(60, new List<InputEvent>());
            // The newest MissionRewardControllerView root is the one this test's start created.
            var rewards = SceneTable.Roots.OfType<MissionRewardControllerView>().Last();
            Press(KeyCode.Return);
            Assert.True(rewards.MainObject.IsRunning);

            // Three hundred thirty frames give the roulette time to come to rest.
            Program.Run(330, new List<InputEvent>());
            Assert.False(rewards.MainObject.IsRunning);
            Assert.NotEmpty(rewards.MainObject.Template.Name.text);
            Press(KeyCode.Return);
            Program.Run(40, new List<InputEvent>());
            // The list begins with the rewards scene the test started, then records the move to
            // game over.
            Assert.Equal(new[] { "+MissionRewards", "-MissionRewards", "+GameOver" }, SceneChanges);
        }

        [Fact]
        public void TheHudHealthBarFallsAsThePlayerFliesIntoTheEnemies()
        {
            Start("Levels");
            var bar = SceneTable.Roots.OfType<HUDView>().Last().HealthGameObject.GetComponent<PlayerHealthView>()
                .HealthBar.GetComponent<RectTransform>();
            Program.Run(2, new List<InputEvent>());
            // Taken after two frames, so the level has had time to bind its PlayerController.
            var player = InjectionProxyContainer.CurrentContainer.GetInstance<PlayerController>().Spacecraft;
            var full = bar.sizeDelta.x;
            // At full health the bar's width equals the health value, so width follows health one
            // to one.
            Assert.Equal(player.Health, full);

            // hit.txt is read from an inputs folder beside the streaming assets and replayed over
            // 400 frames.
            Program.Run(400, InputEvent.Read(File.ReadAllLines(Path.Combine(Player.StreamingAssetsPath, "../inputs/hit.txt"))));
            Assert.True(player.Health < full);
            Assert.Equal(player.Health, bar.sizeDelta.x);
        }
    }
}
