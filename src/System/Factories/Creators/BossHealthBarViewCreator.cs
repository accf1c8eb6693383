/*
 * Creates the boss health bar UI element from its single fixed prefab path through the UI creator
 * base.
 */
using Assets.Scripts.Scenes.Levels.Ui;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class BossHealthBarViewCreator : UiGameObjectCreatorBase<BossHealthView>
    {
        public BossHealthBarViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            return Create("Ui/Components/BossHealth", param);
        }
    }
}
