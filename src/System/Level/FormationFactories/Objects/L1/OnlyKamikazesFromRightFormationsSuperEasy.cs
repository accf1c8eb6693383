/*
 * Fills a RepeatingKamikazesConfig for a level-1 formation and passes it to the
 * RepeatingKamikazesBase constructor. Every SpawningArea entry is RightSide. The type has no other
 * members.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using strange.extensions.context.api;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class OnlyKamikazesFromRightFormationsSuperEasy : RepeatingKamikazesBase
    {
        /// <summary>
        /// InitialDelay is 0, and every kamikaze uses speed 5. KamikazeSpawnDelay, KamikazesInGroup
        /// and SpawningArea each hold four entries, while GroupSpawnDelay holds three, one fewer.
        /// Keep these counts in step when adding or removing entries. KamikazesInGroup lists 7, 7,
        /// 10 and 10, which sum to 34. KamikazeSpawnDelay falls from 0.6 to 0.4 across its entries.
        /// The three GroupSpawnDelay values are all 2.5.
        /// </summary>
        public OnlyKamikazesFromRightFormationsSuperEasy()
            : base(1, new RepeatingKamikazesConfig
            {
                InitialDelay = 0
                ,
                GroupSpawnDelay = new[]
                                                                   {
                                                                       2.5F,
                                                                       2.5F,
                                                                       2.5F,
                                                                   }
                ,
                KamikazeSpawnDelay = new[]
                                                                            {
                                                                                0.6f,
                                                                                0.6f,
                                                                                0.5f,
                                                                                0.4f,
                                                                            }
                ,
                KamikazesInGroup = new[]
                                                                       {
                                                                           7,
                                                                           7,
                                                                           10,
                                                                           10,
                                                                       }
                ,
                SpawningArea = new[]
                                                      {
                                                          SpawningAreas.RightSide,
                                                          SpawningAreas.RightSide,
                                                          SpawningAreas.RightSide,
                                                          SpawningAreas.RightSide,
                                                      }
                ,
                KamikazeSpeed = 5f,
            })
        {
        }
    }
}
