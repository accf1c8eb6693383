/*
 * Drives the audio option button of the options page with held arrow keys and checks how the
 * volume steps. An OptionsListView holds an Audio page, and that page holds a Background button
 * with an AudioButtonHandler and a value bar whose range is 0 to 1. CountingAudio replaces the
 * audio service and counts UI sounds. The handler reads and writes a local volume through the
 * delegates given to SetProp. The button is selected and Submit is called, and from then on the
 * arrow keys step the value. Starting at 0.9, Right gives 0.95 and then 1, where it stops; three
 * UI sounds are counted by then. Left held for 600 frames walks it down to 0, the bar's minimum.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.IOToolkit.Input.Interfaces.Model;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.Options.Controls;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Input;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Services;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Headless;
using UnityEngine.UI;
using Xunit;

namespace Tests.Screens
{
    public class OptionsAudioTests
    {
        [Fact]
        public void AudioButtonChangesTheVolumeInStepsAndStopsAtTheEnd()
        {
            Player.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            // The remapped default interface must be set and input enabled before the handler
            // reads the arrow keys.
            InputController.SetDefaultInterface(
                new RemappedUnityInterfaceDescriptor { Factory = () => new UnityControllerDefaultInterface() },
                new Dictionary<string, int>());
            InputController.Enable();

            var eventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
            var options = new GameObject("Options").AddComponent<OptionsListView>();
            var page = new GameObject("Audio");
            page.transform.SetParent(options.transform);
            page.AddComponent<OptionsDebugView>();
            var button = new GameObject("Background");
            button.transform.SetParent(page.transform);
            button.AddComponent<Button>();
            var handler = button.AddComponent<AudioButtonHandler>();
            var audio = new CountingAudio();
            handler.AudioService = audio;
            var bar = new GameObject("Bar");
            bar.transform.SetParent(button.transform);
            var barView = bar.AddComponent<PropertyValueBarView>();
            barView.BarValue = new GameObject("BarValue");
            barView.BarValue.AddComponent<RectTransform>();
            barView.PropValue = new GameObject("PropValue");
            barView.PropValue.AddComponent<Text>();
            barView.PropValue.AddComponent<NumberAnimator>();
            // Min and Max bound the volume, so the steps below stop at 0 and at 1.
            barView.PropertyData = new PropertyMetadataValue { Min = 0f, Max = 1f, Name = string.Empty };

            var volume = 0.9f;
            // The setter writes the local and the getter reads it back, so every change the
            // handler makes can be seen in volume.
            handler.SetProp(v => volume = v, () => volume);
            // One frame lets the new components start before the button is selected and submitted.
            Player.Step();
            eventSystem.SetSelectedGameObject(button);
            handler.Submit();

            Player.SetKey(KeyCode.RightArrow, true);
            // The loop waits up to 30 frames for the first change instead of fixing its timing;
            // going from 0.9 to 0.95 shows a step of 0.05.
            for (var i = 0; i < 30 && volume == 0.9f; i++) Player.Step();
            // The third argument compares to 3 decimal places, so float rounding in the steps does
            // not fail the check.
            Assert.Equal(0.95f, volume, 3);
            // Sixty more frames with Right held bring the volume from 0.95 to 1, and it stays
            // there.
            Player.RunFrames(60);
            Assert.Equal(1f, volume, 3);
            Assert.Equal(3, audio.UiSounds);

            Player.SetKey(KeyCode.RightArrow, false);
            Player.SetKey(KeyCode.LeftArrow, true);
            // Twenty steps of 0.05 lead from 1 to 0, and 600 frames are enough for all of them;
            // the value then stays at the minimum.
            Player.RunFrames(600);
            Assert.Equal(0f, volume, 3);
        }

        /// <summary>
        /// An IAudioService that counts only PlayUiSound calls and ignores every other call; it is
        /// internal so InputRemapperViewTests can reuse it.
        /// </summary>
        internal class CountingAudio : IAudioService
        {
            /// <summary>
            /// A public field, so the test reads the count directly.
            /// </summary>
            public int UiSounds;

            public void PlayUiSound(UiSound sound) { UiSounds++; }
            public void PlayMenuMusic() { }
            public void PlayInGameMusic(LevelDetails d) { }
            public void PlayBossMusic(string bossName) { }
            public void PlayRandomLevelMusic() { }
            public void ResumeBackgroundMusic() { }
            public void PlayMiscSound(MiscSound sound) { }
            public void PlaySfxWithoutBackgroundMusic(MiscSound sound) { }
            public void PlayExplosion(ExplosionType type) { }
            public void PlayPlayerHit(Spacecraft s) { }
            public void PlayPlayerWeaponFired(Weapon weapon) { }
            public void PlayWeaponFired(Weapon w) { }
            public void StartLaser(Weapon w) { }
            public void StopLaser() { }
            public void PlayUnique(MiscSound sound, string s = null, UniqueAudioConfig config = null) { }
            public void StopUnique(MiscSound sound, string s = null) { }
            public void CleanupUnique() { }
        }
    }
}
