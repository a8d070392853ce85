/*
 * Exercises the main scene's hero creator: paging the camera between menus, choosing a hero type
 * and item category, putting items on the body, saving heroes to numbered slots with an image, and
 * deleting them. SavedHero seeds a slot by writing an image file and a default record. Tests call
 * it inside a Launch on the same data folder that a later Launch reuses. Results are read back
 * through DataCentre and by checking files in the data folder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Menus sit side by side horizontally, so the camera's x position identifies the current page.
    /// </summary>
    static float CameraX { get { return Camera.main.transform.position.x; } }

    /// <summary>
    /// Copies a bundled picture in as the slot's image and saves a default record for that slot;
    /// the image path is built from the given folder, which must match the enclosing Launch's data
    /// folder.
    /// </summary>
    static void SavedHero(string data, int slot)
    {
        File.Copy(Path.Combine(System.AppContext.BaseDirectory, "Resources", "BG1.png"), Path.Combine(data, "_CharacterImage_" + slot + ".png"));
        new DataCentre().Save(slot, new SuperHeroDetail());
    }

    [Fact]
    public void MenuButtonsMoveTheCameraByPagesAndLoadTheMiniGames()
    {
        using (var game = new Launch("MainScene"))
        {
            // Pages are 20 units apart: Create goes to 20, a hero type to 60, the HQ to 80,
            // achievements to 100, mini games to 120, and back returns to 0.
            game.Do("click Create");
            Assert.Equal(20, CameraX);
            game.Do("click FemaleHuman");
            Assert.Equal(60, CameraX);
            game.Do("click DressUpBackBtn", "click TypeBack", "click SuperHqButtonSprite");
            Assert.Equal(80, CameraX);
            game.Do("click SuperHqBack", "click Achievements");
            Assert.Equal(100, CameraX);
            game.Do("click AchvmntBackBtn", "click MiniGames");
            Assert.Equal(120, CameraX);
            game.Do("click GamesBackBtn");
            Assert.Equal(0, CameraX);
            // More Games only opens an address, while the mini-game button loads its scene.
            game.Do("click MoreGames");
            Assert.Contains("OpenURL: https://play.google.com/store/apps/dev?id=DEVELOPER_ID", game.Output);
            game.Do("click Flying Superheroes mgame");
            Assert.Contains("Scene loaded: FlyingHero", game.Output);
        }
    }

    [Fact]
    public void AHeroTypeShowsItsCharacterAloneAndACategoryItsRow()
    {
        using (var game = new Launch("MainScene"))
        {
            // Choosing a type shows its own character model and save button and hides the other
            // three characters.
            game.Do("click MaleAlien");
            Assert.True(Launch.Shown("MaleAlienCharacter"));
            Assert.False(Launch.Shown("MaleCharacter") || Launch.Shown("FemaleCharacter") || Launch.Shown("FemaleAlienCharacter"));
            Assert.True(Launch.Shown("MaleAlienSave"));
            // A category animates its row in: after 2 seconds the hair row's third item is in its
            // show state, and switching to boots hides it and shows the boots row.
            game.Do("click Hairs", "wait 2");
            Assert.Equal("ShowAnim", Launch.Find<Animator>("Hairs3").state);
            game.Do("click Boots", "wait 2");
            Assert.Equal("HideAnim", Launch.Find<Animator>("Hairs3").state);
            Assert.Equal("ShowAnim", Launch.Find<Animator>("Boots1").state);
        }
    }

    [Fact]
    public void AnItemGoesOnOffAndIsReplaced()
    {
        using (var game = new Launch("MainScene"))
        {
            // A worn item becomes a clone of a gear prefab under Body, and clicking the worn item
            // again removes it.
            game.Do("click FemaleHuman", "click Capes2");
            Transform body = GameObject.Find("Body").transform;
            Assert.Equal(new[] { "CapesGear2(Clone)" }, Worn(body));
            game.Do("click Capes2");
            Assert.Empty(Worn(body));
            // Items of one category replace each other, so Capes3 displaces Capes1, while gloves
            // are worn alongside.
            game.Do("click Capes1", "click Capes3", "click Gloves1");
            Assert.Equal(new[] { "CapesGear3(Clone)", "GlovesGear1(Clone)" }, Worn(body));
        }
    }

    /// <summary>
    /// Returns child names in hierarchy order, which the assertions compare exactly.
    /// </summary>
    static string[] Worn(Transform body)
    {
        return body.Cast<Transform>().Select(t => t.name).ToArray();
    }

    [Fact]
    public void SavingWritesTheRecordAndImageShowsItInTheHqAndAnAd()
    {
        using (var game = new Launch("MainScene"))
        {
            // Saved item codes are one less than the button number: Hairs2 saves 1 and Boots3
            // saves 2, while a category never chosen stays null. The one-second wait lets the save
            // finish.
            game.Do("click MaleAlien", "click Hairs2", "click Boots3", "click MaleAlienSave", "wait 1");
            SuperHeroDetail hero = new DataCentre().Load(1);
            Assert.Equal(1, hero.HairCode);
            Assert.Equal(2, hero.BootCode);
            Assert.Null(hero.CapeCode);
            var image = new Texture2D(2, 2);
            // The saved image must decode as a picture 1000 pixels wide; the HQ then shows it only
            // in the first place.
            Assert.True(image.LoadImage(File.ReadAllBytes(Path.Combine(game.Data, "_CharacterImage_1.png"))));
            Assert.Equal(1000, image.width);
            Assert.NotNull(Launch.Find<SpriteRenderer>("Place1").sprite);
            Assert.Null(Launch.Find<SpriteRenderer>("Place2").sprite);
            Assert.Contains("AdMob interstitial shown", game.Output);

            // A second save takes the next free slot, 2.
            game.Do("click MaleAlienSave", "wait 1");
            Assert.True(File.Exists(Path.Combine(game.Data, "_slot_2_data.shma")));
        }
    }

    [Fact]
    public void ASixthHeroIsRefusedWithANotice()
    {
        string data = Launch.NewData();
        using (new Launch("Empty", data))
            for (int slot = 1; slot <= 5; slot++)
                SavedHero(data, slot);
        using (var game = new Launch("MainScene", data))
        {
            // With five heroes saved, slot 3 loses its record but keeps its image, and the save is
            // still refused: no record is written there and no interstitial shows.
            File.Delete(Path.Combine(data, "_slot_3_data.shma"));
            game.Do("click MaleHuman", "click MaleSave", "wait 1");
            Assert.True(Launch.Shown("SlotsFullNotice"));
            Assert.False(File.Exists(Path.Combine(data, "_slot_3_data.shma")));
            Assert.DoesNotContain("AdMob interstitial shown", game.Output);
        }
    }

    [Fact]
    public void AHeroIsShownLargeAndDeletedOnlyAfterYes()
    {
        string data = Launch.NewData();
        using (new Launch("Empty", data))
            SavedHero(data, 1);
        using (var game = new Launch("MainScene", data))
        {
            // Selecting a filled slot shows the hero large, and selecting an empty one clears the
            // display.
            game.Do("click ItemBorderSqh 1");
            Assert.NotNull(Launch.Find<SpriteRenderer>("SuperHeroDisplay").sprite);
            game.Do("click ItemBorderSqh 2");
            Assert.Null(Launch.Find<SpriteRenderer>("SuperHeroDisplay").sprite);

            // No closes the panel and keeps the files; only Yes removes the image and the record
            // and clears the HQ place.
            game.Do("click delete 1", "click No");
            Assert.False(Launch.Shown("DeletePanel"));
            Assert.True(File.Exists(Path.Combine(data, "_CharacterImage_1.png")));

            game.Do("click delete 1");
            Assert.True(Launch.Shown("DeletePanel"));
            game.Do("click Yes");
            Assert.False(Launch.Shown("DeletePanel"));
            Assert.False(File.Exists(Path.Combine(data, "_CharacterImage_1.png")));
            Assert.False(File.Exists(Path.Combine(data, "_slot_1_data.shma")));
            Assert.Null(Launch.Find<SpriteRenderer>("Place1").sprite);
        }
    }
}
