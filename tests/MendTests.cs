/*
 * Drives level 11 through twenty forced waves and checks that no wave's new enemies appear on a
 * spot the previous wave used.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Harness;

public class MendTests
{
    [Fact]
    public void NoRobotOfAWaveSpawnsOnASpotOfTheLastWave()
    {
        Play(11, 12.5f);
        var battle = Get<RobotBattleHandler>("Level11Battle");
        var seen = new HashSet<GameObject>(GameObject.FindGameObjectsWithTag("Enemy"));
        var last = seen.Select(ActionTests.Spot).ToArray();
        Assert.NotEmpty(last);

        for (int wave = 0; wave < 20; wave++)
        {
            battle.ManageEnemies();
            // seen.Add returns false for enemies already recorded, so only this wave's new enemies
            // give spots.
            var spots = GameObject.FindGameObjectsWithTag("Enemy").Where(seen.Add).Select(ActionTests.Spot).ToArray();
            Assert.DoesNotContain(spots, last.Contains);
            last = spots;
        }
    }
}
