/*
 * Pages through the tutorial scene started by the host. StartTutorial starts the scene, runs two
 * frames and returns the newest TutorialControlView. The first test holds Right: one frame leaves
 * the intro for the first panel, and holding the key reaches the confirmation page, where the list
 * can go no further. The second test pages to the confirmation and checks that Return 18 frames
 * after it shows does nothing, while Return after 120 more frames closes the tutorial.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.Tutorial.Views;
using Host;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Screens
{
    /// <summary>The tutorial, started as the host starts it and paged by the arrow keys.</summary>
    public class TutorialPagingTests : HostedSceneTests
    {
        private TutorialControlView StartTutorial()
        {
            Start("Tutorial");
            // Two frames let the tutorial view start before it is returned.
            Program.Run(2, new List<InputEvent>());
            return SceneTable.Roots.OfType<TutorialControlView>().Last();
        }

        [Fact]
        public void ArrowKeysPageThroughTheTutorialOnePageAtATime()
        {
            var view = StartTutorial();

            Assert.True(view.Intro.activeSelf);
            Assert.False(view.TutorialPanels[0].activeSelf);

            Player.SetKey(KeyCode.RightArrow, true);
            // A single frame with Right held already swaps the intro for the first panel.
            Player.Step();
            Assert.False(view.Intro.activeSelf);
            Assert.True(view.TutorialPanels[0].activeSelf);

            // Held on, it reaches the last page and stays there.
            Player.RunFrames(300);
            Assert.True(view.Confirmation.activeSelf);
            Assert.False(view.TutorialPanels[2].activeSelf);
            // The confirmation's parent MenuListView reports no next page, so a held key stays on
            // the last page.
            Assert.False(view.Confirmation.transform.parent.GetComponent<MenuListView>().CanGoNext);
        }

        [Fact]
        public void TheLastPageAnswersReturnOnlyTwoSecondsAfterItShows()
        {
            var view = StartTutorial();
            // One hundred eighty idle frames pass first, and then Right is pressed until the
            // confirmation shows.
            Program.Run(180, new List<InputEvent>());
            while (!view.Confirmation.activeSelf) Press(KeyCode.RightArrow);

            Program.Run(18, new List<InputEvent>());
            Press(KeyCode.Return);
            // Return pressed 18 frames after the last page shows is ignored, so the tutorial stays
            // loaded.
            Assert.DoesNotContain("-Tutorial", SceneChanges);

            Program.Run(120, new List<InputEvent>());
            // After 120 more frames the last page answers Return, and the tutorial unloads.
            Press(KeyCode.Return);
            Assert.Contains("-Tutorial", SceneChanges);
        }
    }
}
