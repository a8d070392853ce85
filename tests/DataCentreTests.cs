/*
 * Saves a hero in slot 3 and settings under 20, reads both back through new DataCentre instances,
 * and checks the slot file, every field including an unset CapeCode as null, and null for unsaved
 * slot 4.
 */
using System.IO;
using Xunit;

public class DataCentreTests
{
    [Fact]
    public void HeroRecordAndSettingsLoadBackAsSaved()
    {
        using (var game = new Launch("Empty"))
        {
            var data = new DataCentre();
            data.Save(3, new SuperHeroDetail { CharacterName = "Nova", HairCode = 2, BootCode = 0 });
            data.SaveGameSetting(20, new GameSettings { Coins = 1234, Ads = true });

            SuperHeroDetail hero = new DataCentre().Load(3);
            GameSettings settings = new DataCentre().LoadGameSetting(20);
            Assert.True(File.Exists(Path.Combine(game.Data, "_slot_3_data.shma")));
            Assert.Equal("Nova", hero.CharacterName);
            Assert.Equal(2, hero.HairCode);
            Assert.Equal(0, hero.BootCode);
            Assert.Null(hero.CapeCode);
            Assert.Equal(1234, settings.Coins);
            Assert.True(settings.Ads);
            Assert.Null(data.Load(4));
        }
    }
}
