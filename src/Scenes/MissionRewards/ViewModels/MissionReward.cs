/*
 * Turns completed missions into cartridge rewards. MissionReward pairs a mission with the
 * cartridge it granted. RewardViewModel.CollectReward rebuilds the Rewards list from the missions
 * completed so far, asking MissionController for each mission's rarity and CartdridgeController to
 * create the cartridge.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.Scenes.MissionRewards.ViewModels
{
    public class MissionReward
    {
        public MissionReward(IMission mission, Cartdridge cartdridge)
        {
            Mission = mission;
            Cartdridge = cartdridge;
        }

        public IMission Mission { get; set; }
        public Cartdridge Cartdridge { get; set; }
    }
    public class RewardViewModel
    {
        [Inject]
        public CartdridgeController CartdridgeController { get; set; }

        [Inject]
        public MissionController MissionController { get; set; }

        public List<MissionReward> Rewards { get; private set; }

        /// <summary>
        /// With exactly 3 completed missions, the first two give normal cartridges and the last
        /// gives a consumable one. Any other count, such as 2 or 4, gives normal cartridges only,
        /// and zero missions leaves Rewards empty. Each call replaces the earlier list.
        /// </summary>
        public void CollectReward()
        {
            Rewards = new List<MissionReward>();
            var missions = MissionController.GetCompletedMissions().ToList();
            var diff = 0;
            if (missions.Count == 3)
            {
                diff = 1;
            }
            
            // diff excludes the last mission from this loop in the 3-mission case, so it is
            // rewarded only once, below.
            for (int i = 0; i < missions.Count - diff; i++)
            {
                AddReward(missions[i]);
            }

            if (missions.Count == 3)
            {
                AddReward(missions.Last(), true);    
            }
        }

        private void AddReward(IMission completedMission, bool consumable = false)
        {
            var rarity = MissionController.GetRarityForMission(completedMission.MissionType);
            // The cartridge is added through CartdridgeController here, so every call creates a
            // new reward.
            var reward = CartdridgeController.AddCartdridgeOfType(rarity, isConsumable: consumable);
            Rewards.Add(new MissionReward(completedMission, reward));
        }
    }
}
