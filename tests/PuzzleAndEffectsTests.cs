/*
 * Covers the sliding-block puzzle, the share helpers and visual effects in two scenes. Block finds
 * a tile's Blocks component by name, and Distance returns a squared distance. Tiles sit two units
 * apart, so a side neighbour is at 4 and a diagonal one at 8; the threshold 7 separates them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleAndEffectsTests
{
    static Blocks Block(string name)
    {
        return Launch.Find<Blocks>(name);
    }

    static float Distance(Blocks a, Blocks b)
    {
        return (a.transform.position - b.transform.position).sqrMagnitude;
    }

    [Fact]
    public void TheFullBoardIsShuffledAtStart()
    {
        using (var game = new Launch("Puzzle"))
        {
            game.Do("wait 1");
            Assert.DoesNotContain("Exception", game.Output);
            Blocks[] blocks = Object.FindObjectsOfType<Blocks>();
            // The fifteen tiles, gap included, fill every cell of a 3 by 5 grid exactly once, and
            // each tile sits at twice its coordinate.
            Assert.Equal(15, blocks.Select(b => b.Coord).Where(c => c.x >= 0 && c.x < 3 && c.y >= 0 && c.y < 5).Distinct().Count());
            foreach (Blocks block in blocks)
                Assert.Equal(new Vector3(2 * block.Coord.x, 2 * block.Coord.y, 0), block.transform.position);
        }
    }

    [Fact]
    public void ABlockBesideTheGapSlidesIntoItAndOthersStay()
    {
        using (var game = new Launch("Puzzle"))
        {
            game.Do("wait 1");
            Blocks empty = Block("Empty");
            Blocks[] blocks = Object.FindObjectsOfType<Blocks>().Where(b => b != empty).ToArray();
            // A tile that is not beside the gap ignores clicks.
            Blocks far = blocks.First(b => Distance(b, empty) > 7);
            Vector3 farAt = far.transform.position;
            game.Do("click " + far.name, "wait 1");
            Assert.Equal(farAt, far.transform.position);

            Blocks near = blocks.First(b => Distance(b, empty) < 7 && Distance(b, empty) > 0);
            Vector3 gap = empty.transform.position, nearAt = near.transform.position;
            Vector2Int gapCoord = empty.Coord, nearCoord = near.Coord;
            // The gap jumps to the tile's cell at once while the tile glides, arriving within half
            // a second; the two then swap coordinates.
            game.Do("click " + near.name);
            Assert.Equal(nearAt, empty.transform.position);
            Assert.NotEqual(gap, near.transform.position);
            game.Do("wait 0.5");
            Assert.Equal(gap, near.transform.position);
            Assert.Equal(gapCoord, near.Coord);
            Assert.Equal(nearCoord, empty.Coord);
        }
    }

    [Fact]
    public void TheShareCallsOpenEachSitesAddress()
    {
        using (var game = new Launch("Empty"))
        {
            // Each helper escapes its argument as a query value, with lowercase hex and spaces as
            // plus signs, and opens its site's address. The Instagram helper builds the same tweet
            // address as Twitter.
            ShareOnFacebook.facebook("http://game.example/hero?id=1&x=a b");
            ShareOnFacebook.Twitter("http://game.example/h");
            ShareOnFacebook.Tlumbr("http://game.example/h.png", "My hero & me");
            ShareOnFacebook.Pintrest("http://game.example/h.png");
            ShareOnFacebook.Instagram("http://game.example/i");
            // Only OpenURL lines are compared, in call order.
            Assert.Equal(new[]
            {
                "OpenURL: https://www.facebook.com/sharer/sharer.php?u=http%3a%2f%2fgame.example%2fhero%3fid%3d1%26x%3da+b",
                "OpenURL: http://twitter.com/intent/tweet?text=http%3a%2f%2fgame.example%2fh&original_referer=http%3a%2f%2fwww.sharedgame.example&lang=en",
                "OpenURL: https://www.tumblr.com/share/photo?source=http%3a%2f%2fgame.example%2fh.png&caption=My+hero+%26+me&click_thru=http%3a%2f%2fwww.sharedgame.example",
                "OpenURL: http://www.pinterest.com/pin/create/button/?media=http%3a%2f%2fgame.example%2fh.png",
                "OpenURL: http://twitter.com/intent/tweet?text=http%3a%2f%2fgame.example%2fi&original_referer=http%3a%2f%2fwww.sharedgame.example&lang=en",
            }, game.Output.Split('\n').Where(l => l.StartsWith("OpenURL")));
        }
    }

    [Fact]
    public void TheEffectsChangeTheirObjectsOverTime()
    {
        using (var game = new Launch("FlyingHero"))
        {
            // After 15 seconds the light is near 2, and at 38.5 it is 0; the cloud stays within 7
            // units of centre at a height of 8.
            Light light = Launch.Find<Light>("Light");
            Transform cloud = Launch.Find<Transform>("Cloud");
            game.Do("wait 15");
            Assert.Equal(2f, light.intensity, 1);
            Assert.InRange(cloud.position.x, -7f, 7f);
            game.Do("wait 3.5");
            Assert.InRange(cloud.position.x, -7f, 7f);
            Assert.Equal(8f, cloud.position.y);
            game.Do("wait 20");
            Assert.Equal(0f, light.intensity);

            // A tap spawns one particle effect with sorting order 150, which lives between 3.4 and
            // 3.6 seconds.
            game.Do("click Play", "click Tap");
            Assert.Single(Object.FindObjectsOfType<ParticleSortingOrder>());
            Assert.Equal(150, Object.FindObjectsOfType<ParticleSortingOrder>()[0].GetComponent<Renderer>().sortingOrder);
            game.Do("wait 3.4");
            Assert.Single(Object.FindObjectsOfType<ParticleSortingOrder>());
            game.Do("wait 0.2");
            Assert.Empty(Object.FindObjectsOfType<ParticleSortingOrder>());
        }
        using (var game = new Launch("MainScene"))
        {
            // The title's y is 423 after 2 seconds and ends just under 422 after 12; by then the
            // loader is gone and the GUI has recorded the screen width.
            Transform title = Launch.Find<Transform>("Title");
            game.Do("wait 2");
            Assert.Equal(423f, title.localPosition.y, 1);
            game.Do("wait 10");
            Assert.InRange(title.localPosition.y, 421.98f, 422f);
            Assert.False(Launch.Shown("Loader"));
            Assert.Equal(Screen.width, Launch.Find<LannerelGUI>("LannerelGUI").lastWidth);
        }
    }
}
