/*
 * Shared flow of both spawner states. The constructor registers the horizontal and radial
 * configuration methods, and Action runs up to FireSpawners of them in the order Shuffle returns.
 * It then fires the module once and returns to idle. Each subclass supplies which side's module,
 * slots and loadouts are used.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using UnityEngine;
    using Scenes.Levels.Views.Bosses;
    using System;
    using Unity.Helpers;
    using Assets.Scripts.System.Helpers;

    public abstract class HoberMallowFireSpawnerStateBase : HoberMallowState
    {
        protected delegate void ConfigureSpawner(HoberMallowMainView mainView);

        protected readonly List<ConfigureSpawner> ConfigureSpawnerList = new List<ConfigureSpawner>();

        protected HoberMallowFireSpawnerStateBase(HoberMallowBossData bossData) : base(bossData)
        {
            ConfigureSpawnerList.Add(ConfigureHorizontal);
            ConfigureSpawnerList.Add(ConfigureRadial);
        }

        public override void Action(HoberMallowMainView mainView)
        {
            // Take(FireSpawners) bounds how many patterns run: 0 configures none but still fires,
            // 1 runs one pattern, and 2 or more runs both.
            foreach (var configureSpawner in ConfigureSpawnerList.Shuffle().Take(BossData.FireSpawners))
                configureSpawner(mainView);

            FireWeaponModule(mainView);

            HoberMallowHelpers.GoToIdle(mainView, BossData);
        }

        protected abstract void FireWeaponModule(HoberMallowMainView mainView);
        protected abstract void ConfigureHorizontal(HoberMallowMainView mainView);
        protected abstract void ConfigureRadial(HoberMallowMainView mainView);
    }
}
