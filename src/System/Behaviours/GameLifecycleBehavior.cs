/*
 * Ties app lifecycle events to the injected MetricsController. Start subscribes to Unity log
 * messages and reports errors, asserts and exceptions, skipping an exact repeat of the last one.
 * Quitting sets Closing, ends the session and saves metrics; pausing only saves them. Version is
 * read from the "version" text resource and cached.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Controllers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class GameLifecycleBehavior : ViewBase
    {		
        private static string _version;
        private string lastError;

        /// <summary>
        /// The first read loads and caches the resource text. Assigning null makes the next read
        /// load it again.
        /// </summary>
        public static string Version { get { return _version ?? (_version = FetchVersion()); } set { _version = value; } }

        private static string FetchVersion() {
            var file = UnityEngine.Resources.Load<TextAsset>("version");
            return file.text;
        }

        public static bool Closing { get; private set; }
        [Inject]
        public MetricsController MetricsController { get; set; }

        protected override void Start()
        {
            base.Start();
            Application.logMessageReceived += Application_logMessageReceived;
        }

        private void OnApplicationQuit()
        {
            Closing = true;
            MetricsController.EndSession();
            MetricsController.Save();

            Debug.Log("Application ending after " + Time.time + " seconds");
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            // pauseStatus is true when the app goes into pause. Resuming does nothing.
            if (pauseStatus)
            {
                MetricsController.Save();
            }
        }

        private void Application_logMessageReceived(string condition, string stackTrace, LogType type)
        {
            switch (type)
            {
                case LogType.Error:
                case LogType.Assert:
                case LogType.Exception:
                    var textToSend = string.Format("{0} - {1}\n{2}", condition, type, stackTrace);
                    // Only back-to-back repeats are skipped: errors A, A, B, A are reported as A,
                    // B, A.
                    if (textToSend == lastError)
                        return;
                    lastError = textToSend;
                    MetricsController.ReportError(lastError);
                    break;
            }
        }
    }
}
