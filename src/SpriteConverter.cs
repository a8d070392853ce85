using System.IO;
using UnityEngine;

/// <summary>
/// Turns a PNG file into a sprite; a missing file gives no sprite.
/// </summary>
public class SpriteConverter
{
    public static SpriteConverter instance = new SpriteConverter();

    public Sprite LoadNewSprite(string FilePath, float PixelsPerUnit = 100.0f)
    {
        if (!File.Exists(FilePath))
        {
            return null;
        }

        Texture2D SpriteTexture = new Texture2D(2, 2);
        if (!SpriteTexture.LoadImage(File.ReadAllBytes(FilePath)))
        {
            return null;
        }
        return Sprite.Create(SpriteTexture, new Rect(0, 0, SpriteTexture.width, SpriteTexture.height), new Vector2(0, 0), PixelsPerUnit);
    }
}
