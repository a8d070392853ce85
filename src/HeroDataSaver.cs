/*
 * Records the current outfit into the first free character slot. SaveCharacter turns on the imager
 * camera and reads the selected item code from each active DresserCore under DressesParent into a
 * SuperHeroDetail. It saves that detail through DataCentre when a slot is free, then takes a
 * screenshot. DisableCam runs a moment later to turn the camera off and have CharacterLoader
 * refresh the displayed characters.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HeroDataSaver : MonoBehaviour
{
    [SerializeField]
    Transform DressesParent;
    [SerializeField]
    GameObject[] TopButtons;
    [SerializeField]
    Camera ImagerCam;
    [SerializeField]
    CharacterLoader ConvertLoader;
    SuperHeroDetail DressupInfo;
    public void SaveCharacter()
    {
        DressupInfo = new SuperHeroDetail();
        ImagerCam.gameObject.SetActive(true);
        foreach (Transform child in DressesParent)
        {
            if (child.gameObject.activeInHierarchy)
            {
                // The category is the lowercase first word of the child's name, so a child named
                // "Capes Panel" gives "capes"; children whose word matches no branch are skipped,
                // and their fields stay null.
                string Name = child.name.Split(' ')[0].ToLowerInvariant();
                if (Name == "headgears")
                {
                    DressupInfo.HeadGearCode = child.GetComponent<DresserCore>().GetSelectedItemCode();
                }
                else if (Name == "hairs")
                {
                    DressupInfo.HairCode = child.GetComponent<DresserCore>().GetSelectedItemCode();
                }
                else if (Name == "capes")
                {
                    DressupInfo.CapeCode = child.GetComponent<DresserCore>().GetSelectedItemCode();
                }
                else if (Name == "chests")
                {
                    DressupInfo.ChestCode = child.GetComponent<DresserCore>().GetSelectedItemCode();
                }
                else if (Name == "shirts")
                {
                    DressupInfo.ShirtCode = child.GetComponent<DresserCore>().GetSelectedItemCode();
                }
                else if (Name == "gloves")
                {
                    DressupInfo.GloveCode = child.GetComponent<DresserCore>().GetSelectedItemCode();
                }
                else if (Name == "belts")
                {
                    DressupInfo.BeltCode = child.GetComponent<DresserCore>().GetSelectedItemCode();
                }
                else if (Name == "pants")
                {
                    DressupInfo.PantCode = child.GetComponent<DresserCore>().GetSelectedItemCode();
                }
                else if (Name == "boots")
                {
                    DressupInfo.BootCode = child.GetComponent<DresserCore>().GetSelectedItemCode();
                }
                else if (Name == "skin")
                {
                    DressupInfo.SkinCode = child.GetComponent<DresserCore>().GetSelectedItemCode();
                }
            }
        }
        DataCentre Save = new DataCentre();
        // Zero means all five slots already have images: the outfit is not saved, but the
        // screenshot is still taken.
        int SaveIndex = GetPlayerPref();
        if (SaveIndex > 0)
        {
            Save.Save(SaveIndex, DressupInfo);
        }
        //Imager Begins Here
        CharacterImageSaver.TakeScreenShot(1000, 1000);
        // The imager camera stays on for 0.1 s after the screenshot call before DisableCam turns
        // it off.
        Invoke("DisableCam", 0.1f);
    }

    void DisableCam()
    {
        ImagerCam.gameObject.SetActive(false);
        ConvertLoader.PutCharactersToDisplay();
    }

    /// <summary>
    /// Finds the lowest slot from 1 to 5 that has no _CharacterImage_N.png file in
    /// persistentDataPath and stores it under PrefKeys.SlotsPref; if files 1 and 2 exist, it
    /// returns 3. Returns 0, leaving the pref unchanged, when all five exist.
    /// </summary>
    private int GetPlayerPref()
    {
        int TypesOfCha = 5;
        int Counter;
        for (Counter = 1; Counter <= TypesOfCha; Counter++)
        {
            if (System.IO.File.Exists(Application.persistentDataPath + "/_CharacterImage_" + Counter.ToString() + ".png") == false)
            {
                PlayerPrefs.SetInt(PrefKeys.SlotsPref, Counter);
                return Counter;
            }
        }
        return 0;
    }
}
