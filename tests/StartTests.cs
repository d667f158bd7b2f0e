/*
 * Checks the start-up state: six coin-flip offers whose item counts match their weapon lists, the
 * intro tween finishing within three seconds, and play time counting one minute after 61 seconds,
 * with the player file saved.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartMakesOffersTweensInAndCountsPlayTime()
    {
        Scene s = new Scene();
        Assert.Equal(6, s.th.c_CflipPlayers.Count);
        for (int i = 0; i < 6; i++)
        {
            Assert.InRange(s.th.c_CflipPlayers[i].PItems, 1, 10);
            Assert.Equal(s.th.c_CflipPlayers[i].PItems, s.th.c_CflipWeapons[i].Count);
        }
        s.Do("wait 3");
        Assert.Equal(5f, Camera.main.orthographicSize);
        Assert.False(s.Active("startFade"));
        Assert.Equal(0, s.th.s_totalTime);
        s.Do("wait 58");
        Assert.Equal(1, s.th.s_totalTime);
        Assert.True(File.Exists(Path.Combine(s.folder, "playerInfo.dat")));
    }
}
