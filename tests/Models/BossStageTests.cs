/*
 * Checks that Bally changes stage as its health falls through the shares in its data's Stages, by
 * counting StageChange notifications.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Objects.Bosses;
using Assets.Scripts.System.Models.Bosses;
using Xunit;

namespace Tests.Models
{
    public class BossStageTests
    {
        [Fact]
        public void BallyChangesStageAsItsHealthCrossesEachShare()
        {
            var bally = new Bally();
            bally.SetData(new BallyBossData { Health = 1000, Stages = new[] { 0.3f, 0.2f, 0.1f, 0.4f } });
            var stages = new List<int>();
            bally.PropertyChanged += (s, e) => { if (e.PropertyName == "StageChange") stages.Add(bally.CurrentStage); };

            foreach (var health in new[] { 800f, 690f, 500f, 450f, 120f, 0f })
            {
                // Taken as running totals of 1000, the shares put boundaries at 700, 500 and 400;
                // 690, 500 and 120 each cross one, while 800 and 450 cross none.
                bally.Health = health;
            }

            Assert.Equal(new[] { 1, 2, 3 }, stages);
        }
    }
}
