/*
 * Drives a KeysListView of three key mappers with a held arrow key. A default remapped interface
 * is set with an empty mapping dictionary and input is enabled before the PcInputManager is made.
 * The list creates one object per item, named after its action. SelectionChanged events are
 * recorded as action and object name, and the list is bound to the vertical axis. Holding Down for
 * 120 frames moves the list one item at a time to the end and no further, and Up then moves it
 * back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.IOToolkit.Input.Interfaces.Model;
using Assets.Scripts.Scenes.Options.Controls;
using Assets.Scripts.Scenes.Options.Models;
using Assets.Scripts.System.Input;
using Assets.Scripts.Unity.Services;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Screens
{
    public class ListViewTests
    {
        [Fact]
        public void HeldKeyMovesTheSelectionStepByStepAndStopsAtTheEnd()
        {
            Player.Reset();
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            InputController.SetDefaultInterface(
                new RemappedUnityInterfaceDescriptor { Factory = () => new UnityControllerDefaultInterface() },
                new Dictionary<string, int>());
            InputController.Enable();
            var input = new PcInputManager();

            var list = new GameObject("Keys").AddComponent<KeysListView>();
            list.Items = new ObservableList<KeyMapper>
            {
                new KeyMapper { Action = "Dash" }, new KeyMapper { Action = "Submit" }, new KeyMapper { Action = "Cancel" }
            };
            // Each created object takes the item's action as its name, so every recorded change
            // should pair two equal strings.
            list.ItemCreator = k => new GameObject(k.Action);
            var changes = new List<string>();
            list.SelectionChanged += (s, a) => changes.Add(a.Item.Action + ":" + a.Object.name);
            // The list takes its up and down movement from this axis, which the arrow keys drive.
            list.SetKeyBindings(input.VerticalAxis);

            Player.SetKey(KeyCode.DownArrow, true);
            Player.RunFrames(120);

            // Selection starts on Dash, so two changes are recorded over 120 frames and the third
            // item is the last reachable.
            Assert.Equal(new[] { "Submit:Submit", "Cancel:Cancel" }, changes);
            Assert.Equal("Cancel", list.SelectedItem.Action);
            // CanGoNext is false on the last item, which is why the held key stops there.
            Assert.False(list.CanGoNext);

            // Down is released for one frame before Up is pressed, so the axis is not read with
            // both keys held.
            Player.SetKey(KeyCode.DownArrow, false);
            Player.Step();
            Player.SetKey(KeyCode.UpArrow, true);
            Player.Step();
            // One frame of Up already moves the selection from Cancel back to Submit.
            Assert.Equal("Submit", list.SelectedItem.Action);
        }
    }
}
