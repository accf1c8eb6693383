using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Components.Ui
{
    /// <summary>
    /// One mission: its badge (bronze, silver or gold), its text, and a mark once completed.
    /// </summary>
    public class MissionView : ViewBase
    {
        public Image Badge;
        public Text Description;
        public TextAnimator AnimatedDescription;
        public GameObject CompletedMark;

        private MissionType _type;

        public MissionType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                if (Badge != null)
                {
                    Badge.sprite = SpriteRendererHelpers.LoadSprite("Sprites/UI/Missions/", value.ToString());
                }
            }
        }

        /// <summary>
        /// Shows the mission's text, typed out when animate is set; the completed mark shows only
        /// when asked for and the mission is completed.
        /// </summary>
        public void SetMission(IMission mission, bool showCompleted, bool animate)
        {
            var milestone = mission as IMilestone;
            var text = milestone != null ? ResourceManager.GetString(milestone.Id) : string.Empty;
            if (animate && AnimatedDescription != null)
            {
                AnimatedDescription.Text = text;
            }
            else if (Description != null)
            {
                Description.text = text;
            }
            if (CompletedMark != null)
            {
                CompletedMark.SetActive(showCompleted && mission.IsCompleted);
            }
        }
    }
}
