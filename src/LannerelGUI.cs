/*
 * Keeps a list of objects registered through add and, on each GUI pass, calls realign when the
 * screen width differs from the last one recorded, then stores the new size. A coroutine encodes
 * the assigned texture as PNG and adds it with a caption to a form.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LannerelGUI : MonoBehaviour
{

    public Vector3 CreatePosition;

    public Texture2D testImage;

    public GameObject loader;


    public float DevWidth = 640;
    public float DevHeight = 960;

    /// <summary>
    /// Starting at the design size means a 640-wide screen skips realign on the first GUI pass.
    /// </summary>
    public int lastWidth = 640;
    public int lastHeight = 960;



    public List<LannerelObject> resizableObjects = new List<LannerelObject>();


    void Awake()
    {

    }

    IEnumerator LoadImages(string fileName)
    {
        yield return new WaitForEndOfFrame();

        byte[] screenshot =testImage.EncodeToPNG();

        WWWForm wwwForm = new WWWForm();
        wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
        wwwForm.AddField("name", "I just created an awesome Super Hero using the SuperHeroesMaker");

    }

    private  void SetInit() { }

    void OnHideUnity(bool isGameShown)

    {

    }

    void Start()
    {

    }

    void Update()
    {

    }
    public void add(LannerelObject hobj)
    {
        resizableObjects.Add(hobj);
    }
    private void realign()
    {

    }
    void OnGUI()
    {
        // refresh

        if (Screen.width != lastWidth)
        {
            realign();
            // Only width is compared, so a height-only change is not recorded.
            lastHeight = Screen.height;
            lastWidth = Screen.width;
        }

    }

}

public class LannerelObject
{
    string name;
    float x;

    public LannerelObject(string Name, float x)
    {
        name = Name;
        this.x = x;
    }

    public string getName()
    {
        return name;
    }
    public float getX()
    {
        return x;
    }

}
