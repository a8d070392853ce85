/*
 * Drives the game through Launch, which resets game statics and gives each run its own data
 * folder. Each test issues clicks, waits and key presses as text commands, then checks shown
 * objects, UI texts, saved settings, PlayerPrefs and captured output. A test that passes the same
 * data folder to a second Launch checks what survives a restart. Waits are in seconds of game
 * time, so paired waits pin a timing between two bounds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlyingGameTests
{
    [Fact]
    public void AtZeroTheGameEndsWithCoinsAndTheHighScoreKept()
    {
        using (var game = new Launch("FlyingHero"))
        {
            game.Do("click Play");
            for (int i = 0; i < 12; i++)
                game.Do("click Tap");
            // Twelve taps show a score of "12KM", zero-padded to two digits as the retry's "03KM"
            // also shows, and the hero must still be rising after the last tap.
            Assert.Equal("12KM", Launch.Find<Text>("Score").text);
            Assert.True(Launch.Find<Rigidbody2D>("Hero").velocity.y > 0);
            // The run ends between 14 and 15 seconds after the last tap: it is not over at 14 and
            // is over at 15.
            game.Do("wait 14");
            Assert.False(Launch.Shown("GameOverScreen"));
            game.Do("wait 1");
            Assert.True(Launch.Shown("GameOverScreen"));
            // Settings record 20 holds the coin total; the twelve-point run leaves 2 coins, and 12
            // becomes the stored high score.
            Assert.Equal(2, new DataCentre().LoadGameSetting(20).Coins);
            Assert.Equal(12, PlayerPrefs.GetInt("HighScore"));
            Assert.Equal("12m", Launch.Find<Text>("GameOverScore").text);

            // A retry with three taps ends between 14.5 and 15 seconds; its lower score leaves the
            // high score at 12 and the coin total still at 2.
            game.Do("click Retry", "click Tap", "click Tap", "click Tap");
            Assert.False(Launch.Shown("GameOverScreen"));
            Assert.Equal("03KM", Launch.Find<Text>("Score").text);
            game.Do("wait 14.5");
            Assert.False(Launch.Shown("GameOverScreen"));
            game.Do("wait 0.5");
            Assert.Equal("03m", Launch.Find<Text>("GameOverScore").text);
            Assert.Equal(12, PlayerPrefs.GetInt("HighScore"));
            Assert.Equal(2, new DataCentre().LoadGameSetting(20).Coins);
        }
    }

    [Fact]
    public void EveryHundredTapsAddTwoSeconds()
    {
        using (var game = new Launch("FlyingHero"))
        {
            game.Do("click Play");
            for (int i = 0; i < 100; i++)
                game.Do("click Tap");
            // Each Do advances one engine step, so the 101st tap should leave the timer 2 seconds
            // higher minus that step, compared to three decimal places.
            float before = InputManagerFSH.time;
            game.Do("click Tap");
            Assert.Equal(before + 2 - Engine.Step, InputManagerFSH.time, 3);
            // The 102nd tap adds nothing and the timer only loses a second step, so the bonus
            // comes once per hundred taps.
            game.Do("click Tap");
            Assert.Equal(before + 2 - 2 * Engine.Step, InputManagerFSH.time, 3);
        }
    }

    [Fact]
    public void OnlyAnUnlockedEnvironmentCanBeSelected()
    {
        using (var game = new Launch("FlyingHero"))
        {
            // The second environment costs nothing, and selecting it replaces the shown one,
            // leaving a single Enviornment object and four RotateObject components.
            game.Do("click NextEnviornment");
            Assert.Equal("Free", Launch.Find<Text>("Price").text);
            game.Do("click SelectEnviornment");
            Assert.True(Launch.Shown("Enviornment2"));
            Assert.Equal(1, Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("Enviornment")));
            Assert.Equal(4, Object.FindObjectsOfType<RotateObject>().Length);

            // The third environment shows a price of 500, and selecting it while locked keeps the
            // second one shown.
            game.Do("click NextEnviornment");
            Assert.Equal("500", Launch.Find<Text>("Price").text);
            game.Do("click SelectEnviornment");
            Assert.True(Launch.Shown("Enviornment2"));
            Assert.False(Launch.Shown("Enviornment3"));

            // Resetting brings the first environment back for the next play.
            game.Do("click ResetEnviornments", "click Play");
            Assert.True(Launch.Shown("Enviornment1"));
        }
    }

    [Fact]
    public void CharactersUnlockAtExactlyThePriceAndStayAfterARestart()
    {
        string data = Launch.NewData();
        using (var game = new Launch("FlyingHero", data))
        {
            // Four unlocks spend every star, and each one leaves the select button shown; the
            // fifth attempt fails and keeps the unlock button shown.
            for (int i = 0; i < 4; i++)
                game.Do("click NextCharacter", "click UnlockCharacter");
            Assert.Equal(0, CharacterSelection.instance.stars);
            Assert.True(Launch.Shown("SelectCharacter"));
            game.Do("click NextCharacter", "click UnlockCharacter");
            Assert.True(Launch.Shown("UnlockCharacter"));
            game.Do("click BackCharacter", "click SelectCharacter");
            // Bought characters are kept as a slash-terminated index list; character 0 is in it
            // without ever being unlocked here.
            Assert.Equal("0/1/2/3/4/", PlayerPrefs.GetString("userBoughtCharacters"));
        }
        // A second launch on the same folder reopens with character 4 selected; stepping back
        // shows the select button because character 3 is owned.
        using (var game = new Launch("FlyingHero", data))
        {
            Assert.True(Launch.Shown("Character4"));
            Assert.Equal(4, CharacterSelection.instance.current);
            game.Do("click BackCharacter");
            Assert.True(Launch.Shown("SelectCharacter"));
        }
    }

    [Fact]
    public void SoundEscapeQuitAndLinks()
    {
        using (var game = new Launch("MainScene"))
        {
            // Sound off mutes both audio sources, and sound on unmutes the game manager's.
            game.Do("click Flying Superheroes mgame", "click SoundOff");
            Assert.True(Launch.Find<AudioSource>("GameManager").mute);
            Assert.True(Launch.Find<AudioSource>("SoundManager").mute);
            game.Do("click SoundOn");
            Assert.False(Launch.Find<AudioSource>("GameManager").mute);
            game.Do("click Facebook", "click Twitter");
            Assert.Contains("OpenURL: https://www.facebook.com/ZalviLio", game.Output);
            Assert.Contains("OpenURL: https://twitter.com/zalvilio", game.Output);
            // Escape opens the quit dialogue; Quit then shows an interstitial, and the last scene
            // loaded is the main scene again.
            game.Do("key Escape");
            Assert.True(Launch.Shown("QuitDialogue"));
            game.Do("click Quit");
            Assert.Contains("AdMob interstitial shown", game.Output);
            Assert.EndsWith("Scene loaded: MainScene", game.Output.Split('\n').Last(l => l.StartsWith("Scene loaded")));
        }
    }
}
