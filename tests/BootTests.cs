/*
 * Checks start-up timing. The splash scene moves on to MainScene between two and four seconds. The
 * loading scene waits between 4.5 and 5.5 seconds online, but shows NoInternet and stays put when
 * UNITY_OFFLINE is 1.
 */
using System;
using Xunit;

public class BootTests
{
    [Fact]
    public void SplashPlaysItsVideoThenLoadsTheMainScene()
    {
        using (var game = new Launch("Splash"))
        {
            game.Do("wait 2");
            Assert.DoesNotContain("Scene loaded: MainScene", game.Output);
            game.Do("wait 2");
            Assert.Contains("Scene loaded: MainScene", game.Output);
        }
    }

    [Fact]
    public void LoadingWaitsFiveSecondsOnlineAndShowsNoInternetOffline()
    {
        using (var game = new Launch("Loading"))
        {
            game.Do("wait 4.5");
            Assert.DoesNotContain("MainScene", game.Output);
            game.Do("wait 1");
            Assert.Contains("Scene loaded: MainScene", game.Output);
        }
        Environment.SetEnvironmentVariable("UNITY_OFFLINE", "1");
        try
        {
            using (var game = new Launch("Loading"))
            {
                game.Do("wait 6");
                Assert.True(Launch.Shown("NoInternet"));
                Assert.DoesNotContain("MainScene", game.Output);
            }
        }
        finally
        {
            // Clearing the variable in finally keeps later tests online even when an assertion
            // fails.
            Environment.SetEnvironmentVariable("UNITY_OFFLINE", null);
        }
    }
}
