/*
 * Drives the reward roulette for one finished mission. SetMission shows the mission in View and
 * stores the reward, and Activate must follow it. Activate enables the cartridge template, adds a
 * CartdridgeRoulette component and starts it with the reward's cartridge as the result and a
 * weighted rarity array built from the mission type's reward probabilities. IsRunning forwards the
 * roulette's state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.System.ViewModels;
using Assets.Scripts.Unity.Helpers;
using Assets.Scripts.Scenes.Components.Ui;
using Assets.Scripts.Scenes.Components.LevelEnd.Views.Components;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.Scenes.MissionRewards.ViewModels;

namespace Assets.Scripts.Scenes.MissionRewards.Views
{
    public class MissionRouletteControllerView : ViewBase
    {
        public MissionView View;
        public CartdridgeTemplate Template;
        private CartdridgeRoulette _roulette;
        private MissionReward _missionReward;

        /// <summary>
        /// Reads the roulette that Activate adds, so it can only be asked after Activate has run.
        /// </summary>
        public bool IsRunning
        {
            get { return _roulette.IsRunning; }
        }

        [Inject]
        public MissionController MissionController { get; set; }

        public void SetMission(MissionReward mr)
        {
            View.Type = mr.Mission.MissionType;
            View.SetMission(mr.Mission, false, false);       
            _missionReward = mr;
        }


        public void Activate()
        {

            Template.gameObject.SetActive(true);
            _roulette = gameObject.AddComponent<CartdridgeRoulette>();
            _roulette.Cartdridge = Template;
            _roulette.StartRoulette(
                RandomHelpers.Range(3.1f, 5f),
                new CartdridgeInfo(_missionReward.Cartdridge), 
                GetOptionsFor(_missionReward.Mission.MissionType));
        }

        /// <summary>
        /// Turns each probability into repeated entries, so more likely rarities fill more slots. A
        /// probability of 0.25 adds 25 copies, and 0.255 (25.5) adds 26, because the loop keeps
        /// running while i is below the product.
        /// </summary>
        private CartridgeRarity[] GetOptionsFor(MissionType missionType)
        {
            var problist = MissionController.MissionRewardProbabilties[missionType];
            var ret = new List<CartridgeRarity>();
            var sb = new StringBuilder();
            
            foreach (var prob in problist)
            {
                for (var i = 0; i < prob.Probability*100f; i++)
                {
                    ret.Add(prob.Rarity);
                    sb.AppendLine(prob.ToString());
                }
            }
            return ret.ToArray();
        }
    }
}
