/*
 * Registers this game's controller input interfaces with the base broker, sets the keyboard
 * interface as the default once started, logs each interface that connects, and adds a Steam
 * controller entry to the connected list when Steamworks reports one. The constructor registers
 * one descriptor per controller family, plus a separate generic descriptor. Start runs the base
 * setup first and then installs the keyboard default along with its key-group table.
 * GetConnectedControllers extends the base list rather than replacing it.
 */
using System.Collections.Generic;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.IOToolkit.Input.Interfaces.Model;
using Assets.Scripts.System.Slam;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Assets.Scripts.System.Input {
    public class GameControllerInterfaceBroker : ControllerInterfaceBroker {
        /// <summary>
        /// Buffer handed to Steamworks to receive controller handles; only the returned count is
        /// read, and the array length caps how many handles can be written.
        /// </summary>
        private readonly Steamworks.ControllerHandle_t[] _steamControllers = new Steamworks.ControllerHandle_t[16];
        public GameControllerInterfaceBroker() {
            RegisterInterfaces(new InputInterfaceDescriptor[] {
                //  Grouping Controllers
                new XboxOneInterfaceDescriptor() {Factory = () => new XboxOneControllerDefaultInterface()},
                new Xbox360InterfaceDescriptor() {Factory = () => new Xbox360ControllerDefaultInterface() },
                new PS4InterfaceDescriptor() {Factory = () => new PS4ControllerDefaultInterface() },
                new SteamInterfaceDescriptor(),
                new JoyConDescriptor() {Factory = () => new JoyConDefaultInterface()}
            });

            RegisterGenericInterface(new GenericInterfaceDescriptor() {
                Factory = () => new GenericControllerDefaultInterface()
            });
        }

        protected override void Start() {
            base.Start();
            var remappedUnityInterfaceDescriptor = new RemappedUnityInterfaceDescriptor {
                Factory = () => new UnityControllerDefaultInterface()
            };
            // Gameplay actions are given group 0 and menu confirm/cancel group 1; both maps
            // elsewhere put Submit on the same buttons as gameplay actions.
            var keysToGroups = new Dictionary<string, int> {
                {"FireProjectile", 0},
                {"FireConsumable", 0},
                {"CycleConsumable", 0},
                {"Dash", 0},
                {"StartMenu", 0},
                {"Submit", 1},
                {"Cancel", 1}
            };
            // Runs after base.Start so the base broker's setup is in place before the default
            // interface is set.
            InputController.SetDefaultInterface(remappedUnityInterfaceDescriptor, keysToGroups);
        }

        protected override void InterfaceConnected(string controllerName, IInputInterface input) {
            Log.Instance.ControllerConnected(controllerName, input.GetType().Name);
        }

        protected override List<string> GetConnectedControllers() {
            var connected = base.GetConnectedControllers();
            // Without an initialised Steam API the base list is returned unchanged and no Steam
            // entry is added.
            if (!SteamManager.Initialized) {
                Debug.Log("Steam not initialized");
                return connected;
            }
            if (HasSteamController()) {
                connected.Add("m_steamcontroller");
            }
            return connected;
        }

        /// <summary>
        /// Each call initialises the Steam controller API, runs one frame so the connection state
        /// is current, counts the handles, and shuts the API down again. Returns true when at least
        /// one handle is reported.
        /// </summary>
        public bool HasSteamController() {
            if (!SteamManager.Initialized || !Steamworks.SteamController.Init()) {
                Debug.Log("Cant init steam controller");
                return false;
            }
            Steamworks.SteamController.RunFrame();
            var i = Steamworks.SteamController.GetConnectedControllers(_steamControllers);
            Steamworks.SteamController.Shutdown();
            return i != 0;
        }
    }
}
