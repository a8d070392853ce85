/*
 * Tests the tap game's save files and level flow. The first launch copies the game state and data
 * bank into the data folder, and later launches on the same folder read those files. Between
 * launches the tests edit or delete the files to force a boss level or a failed read. Text returns
 * a UI text by object name and fails if the object isn't shown.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TapGameTests
{
    static string Text(string name)
    {
        return Launch.Find<Text>(name).text;
    }

    [Fact]
    public void TheFirstVisitCopiesTheFilesAndShowsLevelOne()
    {
        using (var game = new Launch("TapSuperHero"))
        {
            game.Do("wait 1");
            // The first visit copies the game state file unchanged from streaming assets and
            // creates the data bank.
            Assert.Equal(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "GameState.txt")), File.ReadAllText(Path.Combine(game.Data, "GameState.txt")));
            Assert.True(File.Exists(Path.Combine(game.Data, "DataBank.txt")));
            // A new game starts at world 001, level 1 of 10, with a 50 HP minion, no coins, a
            // 100-coin upgrade, three kill shots and no boss timer.
            Assert.Equal("001", Text("World"));
            Assert.Equal("1/10", Text("Level"));
            Assert.Equal("50", Text("MinionHP"));
            Assert.Equal("0", Text("Coins"));
            Assert.Equal("100 Coins", Text("NextUpgrade"));
            Assert.Equal("Remaining : 3", Text("KillShots"));
            Assert.Equal("BG1", Launch.Find<Image>("BG").sprite.name);
            Assert.Equal("MONSTERSHEET_2048_00", Launch.Find<Image>("Enemy").sprite.name);
            Assert.False(Launch.Shown("BossTimer"));
            game.Do("click Back");
            Assert.Contains("Scene loaded: MiniGameSelectionScreen", game.Output);
        }
    }

    [Fact]
    public void ABossLeftAliveWhenTheTimerEndsFailsTheLevel()
    {
        string data = Launch.NewData();
        using (var game = new Launch("TapSuperHero", data))
            game.Do("wait 1");
        string state = Path.Combine(data, "GameState.txt");
        // Setting gameLevel to 10 in the saved JSON makes the next launch start at the boss level.
        File.WriteAllText(state, File.ReadAllText(state).Replace("\"gameLevel\":1,", "\"gameLevel\":10,"));
        using (var game = new Launch("TapSuperHero", data))
        {
            game.Do("wait 1.5");
            Assert.True(Launch.Shown("BossTimer"));
            Assert.Equal("10/10", Text("Level"));
            // The timer shows 29 after 1.5 seconds, and 29 more seconds end it with the boss still
            // alive.
            Assert.Equal("29", Text("Countdown"));
            game.Do("wait 29");
            Assert.Contains("LEVEL FAILED", game.Output);
            Assert.False(Launch.Shown("BossTimer"));
            Assert.True(Launch.Shown("FightBoss"));
            // A failed boss drops the player back to a level from 1 to 9; Fight Boss returns to
            // 10/10 with a fresh timer of 30.
            int level = int.Parse(Text("Level").Split('/')[0]);
            Assert.InRange(level, 1, 9);
            game.Do("click FightBoss");
            Assert.Equal("10/10", Text("Level"));
            Assert.True(Launch.Shown("BossTimer"));
            Assert.Equal("30", Text("Countdown"));
        }
    }

    [Fact]
    public void AMissingFileIsReportedAsNotLoaded()
    {
        string data = Launch.NewData();
        using (var game = new Launch("TapSuperHero", data))
            game.Do("wait 1");
        // Deleting both files after the first visit makes each read report false to its callback.
        File.Delete(Path.Combine(data, "DataBank.txt"));
        File.Delete(Path.Combine(data, "GameState.txt"));
        using (var game = new Launch("TapSuperHero", data))
        {
            game.Do("wait 1");
            var loaded = new System.Collections.Generic.List<bool>();
            GameStateManager files = Launch.Find<GameStateManager>("GameManager");
            files.ReadDataBank((isLoaded, bank) => loaded.Add(isLoaded));
            files.ReadGameState((isLoaded, state) => loaded.Add(isLoaded));
            // The wait lets callbacks that arrive on a later frame run before the check.
            game.Do("wait 1");
            Assert.Equal(new[] { false, false }, loaded);
        }
    }

    [Fact]
    public void TheStateIsWrittenOnQuitAndReadBackWithoutCopying()
    {
        string data = Launch.NewData();
        using (var game = new Launch("TapSuperHero", data))
        {
            game.Do("wait 1");
            // Quitting writes the changed coins and the first boss flag into the game state file.
            Singleton<GameManager>.instance._gs.totalCoinsCollected = 77;
            Singleton<GameManager>.instance._gs._bossInfo[0] = true;
            Host.Quit();
        }
        Assert.Contains("\"totalCoins\":77,\"BossStatus\":[true,false", File.ReadAllText(Path.Combine(data, "GameState.txt")));
        using (var game = new Launch("TapSuperHero", data))
        {
            game.Do("wait 1");
            // The second launch reads the saved file instead of copying it again, so the coins
            // show 77.
            Assert.Contains("Game not running for the first time", game.Output);
            Assert.Equal("77", Text("Coins"));
        }
    }
}
