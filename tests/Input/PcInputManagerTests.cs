/*
 * Reads game actions through PcInputManager while the headless Player sets keys and axes. Each
 * test instance resets the Player, points GAME_DATA_DIR at a fresh folder, creates the MainData
 * broker so the keyboard interface is set up, and enables input. The tests then cover held keys,
 * the cycle key read once per press, a connected pad with its dead zone, and remapping with its
 * reset and its conflicts within a group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.IOToolkit.Input.Interfaces.Model;
using Assets.Scripts.System.Input;
using Assets.Scripts.Unity.Services;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests.Input
{
    public class PcInputManagerTests
    {
        /// <summary>
        /// Holds the keyboard interface that the broker set up, which the remap calls need.
        /// </summary>
        private RemappedUnityInterfaceDescriptor _keyboard;
        private readonly PcInputManager _input = new PcInputManager();

        public PcInputManagerTests()
        {
            Player.Reset();
            var dataDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
            StartKeyboard();
            InputController.Enable();
        }

        /// <summary>
        /// The game's start: the main data object's controller broker sets the keyboard up.
        /// </summary>
        private void StartKeyboard()
        {
            new GameObject("MainData").AddComponent<GameControllerInterfaceBroker>();
            Player.Step();
            // A single step lets the broker run, and the active interface is then the remapped
            // keyboard.
            _keyboard = (RemappedUnityInterfaceDescriptor) InputController.ActiveInterfaceDescriptor;
        }

        /// <summary>
        /// Sets the key's state and then runs the given number of frames, so the input is read in a
        /// new frame.
        /// </summary>
        private static void Hold(KeyCode key, bool down, int frames = 1)
        {
            Player.SetKey(key, down);
            Player.RunFrames(frames);
        }

        [Fact]
        public void HeldKeysMoveTheShipAndFire()
        {
            Hold(KeyCode.LeftArrow, true);
            Hold(KeyCode.X, true, 5);

            // The left arrow alone gives -1 on the horizontal axis and 0 on the vertical axis.
            Assert.Equal(-1f, _input.MoveHorizontal);
            Assert.Equal(0f, _input.MoveVertical);
            Assert.True(_input.FireSimple);
            // After five frames held, both FireSimple and FireSimpleDown are still expected to
            // read true.
            Assert.True(_input.FireSimpleDown);

            Hold(KeyCode.X, false);
            Assert.False(_input.FireSimple);
            Assert.True(_input.FireSimpleUp);

            // While input is disabled the axis reads 0 even with the left arrow still held. Input
            // is enabled again afterwards.
            InputController.Disable();
            Assert.Equal(0f, _input.MoveHorizontal);
            InputController.Enable();
        }

        [Fact]
        public void APressCyclesOnceHoweverOftenItIsPolled()
        {
            // In endless mode the consumables bar and the weapon pick-up both poll the cycle key each frame.
            Hold(KeyCode.Z, true);
            // The first read of the press returns true and the second read in the same frame
            // returns false.
            Assert.True(_input.ConsumableCycleRight);
            Assert.False(_input.ConsumableCycleRight);

            // Z is still held and was never released, so a new frame brings no new press.
            Hold(KeyCode.Z, true);
            Assert.False(_input.ConsumableCycleRight);
            Assert.False(_input.ConsumableCycleRight);
        }

        [Fact]
        public void ControllerDrivesTheShipThroughItsInterface()
        {
            var pad = new Xbox360InterfaceDescriptor { Factory = () => new Xbox360ControllerDefaultInterface() };
            InputController.Connect(pad);
            try
            {
                // With the pad connected, a stick value of 0.7 passes through unchanged, and
                // button 5 fires as RightBumper.
                Player.SetAxis("Axis 1", 0.7f);
                Hold(KeyCode.JoystickButton5, true);

                Assert.Equal(0.7f, _input.MoveHorizontal, 3);
                Assert.True(_input.FireSimple);
                Assert.Same(pad, InputController.ActiveInterfaceDescriptor);
                Assert.Equal("RightBumper", pad.Interface.GetMapping("FireProjectile").First());

                // A stick barely off centre reads as centred.
                Player.SetAxis("Axis 1", 0.1f);
                Player.Step();
                Assert.Equal(0f, _input.MoveHorizontal);
            }
            finally
            {
                InputController.Disconnect(pad);
            }
        }

        [Fact]
        public void RemappedKeyDrivesTheActionUntilReset()
        {
            var remap = new InputRemapController();
            // Bind returns true when the key has been mapped to the action.
            Assert.True(remap.Bind("FireProjectile", KeyCode.F, _keyboard));

            Hold(KeyCode.X, true);
            // Once F is bound, X no longer fires, because the new key replaces the old one.
            Assert.False(_input.FireSimple);
            Hold(KeyCode.X, false);
            Hold(KeyCode.F, true);
            Assert.True(_input.FireSimple);
            Hold(KeyCode.F, false);

            // The reset puts the default keys back, so X fires again.
            remap.ResetToDefault(_keyboard);
            Hold(KeyCode.X, true);
            Assert.True(_input.FireSimple);
        }

        [Fact]
        public void KeyTakenFromAnActionOfTheSameGroupOnly()
        {
            // C is Dash (gameplay group) and Submit (menu group).
            new InputRemapController().Bind("FireProjectile", KeyCode.C, _keyboard);

            Hold(KeyCode.C, true);
            Assert.True(_input.FireSimple);
            Assert.True(_input.Ok);
            Assert.False(_input.Dash);
            Hold(KeyCode.C, false);

            // Dash got FireProjectile's old first key in place of C.
            Hold(KeyCode.X, true);
            Assert.True(_input.Dash);
            Assert.Equal(new[] {"X", "Return"}, _keyboard.Interface.GetMapping("Dash"));
        }

        [Fact]
        public void RemappedDirectionMovesTheAxis()
        {
            new InputRemapController().Bind("Up", KeyCode.I, _keyboard);

            Hold(KeyCode.I, true);
            Assert.Equal(1f, _input.MoveVertical);
            Hold(KeyCode.I, false);
            Hold(KeyCode.UpArrow, true);
            Assert.Equal(0f, _input.MoveVertical);
        }
    }
}
