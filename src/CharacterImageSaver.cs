/*
 * Saves what this camera renders as a PNG. TakeScreenShot points the camera at a temporary render
 * texture. On the next OnPostRender the pixels are read and written under persistentDataPath,
 * named with the slot number from PlayerPrefs.
 */
using System.IO;
using UnityEngine;

public class CharacterImageSaver : MonoBehaviour
{
    static CharacterImageSaver instance;
    Camera myCamera;
    bool TakeScreenShotOnNextFrame;

    void Awake()
    {
        instance = this;

        myCamera = gameObject.GetComponent<Camera>();
    }

    void OnPostRender()
    {
        if (TakeScreenShotOnNextFrame)
        {
            Debug.Log(Application.persistentDataPath);

            TakeScreenShotOnNextFrame = false;
           
            RenderTexture renderTexture = myCamera.targetTexture;

            Texture2D renderResult = new Texture2D(renderTexture.width, renderTexture.height, TextureFormat.ARGB32, false);
            Rect rect = new Rect(0, 0, renderTexture.width, renderTexture.height);
            // ReadPixels reads from the active render texture, which during OnPostRender is this
            // camera's target.
            renderResult.ReadPixels(rect, 0, 0);

            byte[] byteArray = renderResult.EncodeToPNG();
            Destroy(renderResult);
            File.WriteAllBytes(Application.persistentDataPath + "/_CharacterImage_" + PlayerPrefs.GetInt(PrefKeys.SlotsPref) + ".png", byteArray);
            Debug.Log("Saved");

            // Releasing the texture and clearing targetTexture returns the camera to its usual
            // target, so each request saves one image.
            RenderTexture.ReleaseTemporary(renderTexture);
            myCamera.targetTexture = null;
        }
    }

    void TakeCharacterImage(int width, int height)
    {
        myCamera.targetTexture = RenderTexture.GetTemporary(width, height);
        TakeScreenShotOnNextFrame = true;
    }

    public static void TakeScreenShot(int width, int height)
    {
        instance.TakeCharacterImage(width, height);
    }
}
