/*
 * Routes a UI event, identified by a button or object name, to UiEventResponder, AdManager or a
 * scene load. Names are tested in a fixed if/else order, some by exact match and some by
 * case-insensitive substring. Only the first matching branch runs, and a name that matches none
 * does nothing. Camera moves come in pairs: a positive step enters a screen, and the same negative
 * step is used by its back button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// This is the core Event Handler which takes the events and responds to confirm the actions
/// </summary>
public class EventsTransaltor : MonoBehaviour
{
    /// <summary>
    /// Assigned in the Inspector. Every UI branch calls through it.
    /// </summary>
    [SerializeField]
    UiEventResponder UiEventResponderScript;


    /// <summary>
    /// This will translate the Event to the responder that has list of functionalities
    /// </summary>
    /// <param name="name">Name of the button to adress the call for functions</param>
    public void PerformEventAction(string name, int? code = null, Transform objTrans = null)
    {
        Debug.Log("Code was here");
        // Substring tests catch any name containing the word. A new button whose name contains
        // "mini", "achi", "create" or "more" would land in these branches before any exact match
        // further down.
        if (name.ToLowerInvariant().Contains("mini"))
        {
            // Step 6 enters this screen, and GamesBackBtn undoes it with -6.
            UiEventResponderScript.MoveCam(6);
        }
        else if (name == "GamesBackBtn")
        {
            UiEventResponderScript.MoveCam(-6);
        }
        else if (name.ToLowerInvariant().Contains("achi"))
        {
            UiEventResponderScript.MoveCam(5);
        }
        else if (name.ToLowerInvariant().Contains("create"))
        {
            UiEventResponderScript.MoveCam(1);
        }
        else if (name.ToLowerInvariant().Contains("superhqbuttonsprite"))
        {
            UiEventResponderScript.MoveCam(4);
        }
        else if (name.ToLowerInvariant().Contains("more"))
        {
            UiEventResponderScript.OpenMoreGamePage();
        }
        else if (name.ToLowerInvariant().Contains("typeback"))
        {
            UiEventResponderScript.MoveCam(-1);
        }
        else if (name.ToLowerInvariant() == "malehuman")
        {
            // All four character buttons move 2 steps. Only the index 0 to 3 passed to
            // SetActiveCharacter differs, following the order of the button names.
            UiEventResponderScript.MoveCam(2);
            UiEventResponderScript.SetActiveCharacter(0);
        }
        else if (name.ToLowerInvariant() == "femalehuman")
        {
            UiEventResponderScript.MoveCam(2);
            UiEventResponderScript.SetActiveCharacter(1);
        }
        else if (name.ToLowerInvariant() == "malealien")
        {
            UiEventResponderScript.MoveCam(2);
            UiEventResponderScript.SetActiveCharacter(2);
        }
        else if (name.ToLowerInvariant() == "femalealien")
        {
            UiEventResponderScript.MoveCam(2);
            UiEventResponderScript.SetActiveCharacter(3);
        }
        else if (name == "DressUpBackBtn")
        {
            UiEventResponderScript.MoveCam(-2);
        }
        else if(name== "delete")
        {
            // code.Value throws InvalidOperationException when code is null. Callers of this
            // branch, and of every other branch that reads code, must pass a code.
            UiEventResponderScript.DeleteHeroRecordConfirmation(code.Value);

        }
        else if (name == "SuperHqBack")
        {
            UiEventResponderScript.MoveCam(-4);
        }
        else if (name == "AchvmntBackBtn")
        {
            UiEventResponderScript.MoveCam(-5);
        }
        else if (name == "MaleSave")
        {
            // Saves only when CheckCharacterStack returns false, and objTrans must carry a
            // HeroDataSaver. An interstitial follows the save only when Settings.Ads is false.
            if (!UiEventResponderScript.CheckCharacterStack())
            {
                objTrans.GetComponent<HeroDataSaver>().SaveCharacter();

                if (!SessionData.GameSession.Settings.Ads)
                {
                    AdManager.AdController.InterstialButton();
                }
            }
            

            
        }
        else if (name == "FemaleSave")
        {
            if (!UiEventResponderScript.CheckCharacterStack())
            {
                objTrans.GetComponent<HeroDataSaver>().SaveCharacter();

                if (!SessionData.GameSession.Settings.Ads)
                {
                    AdManager.AdController.InterstialButton();
                }
            }
            

            
        }
        else if (name == "MaleAlienSave")
        {
            if (!UiEventResponderScript.CheckCharacterStack())
            {
                objTrans.GetComponent<HeroDataSaver>().SaveCharacter();

                if (!SessionData.GameSession.Settings.Ads)
                {
                    AdManager.AdController.InterstialButton();
                }
            }
            
            
        }
        else if (name == "FemaleAlienSave")
        {
            if (!UiEventResponderScript.CheckCharacterStack())
            {
                objTrans.GetComponent<HeroDataSaver>().SaveCharacter();

                if (!SessionData.GameSession.Settings.Ads)
                {
                    AdManager.AdController.InterstialButton();
                }
            }
            
            

            
        }
        else if (name == "FemaleAlienLock")
        {
            // The alien lock buttons open the purchase panel with their code and transform.
            UiEventResponderScript.SetPurchasePanel(code.Value, objTrans);
        }
        else if (name == "MaleAlienLock")
        {
            UiEventResponderScript.SetPurchasePanel(code.Value, objTrans);
        }
        else if (name == "Locker1" || name == "Locker2" || name == "Locker3" || name == "Locker4" || name == "Locker5" || name == "Locker6" || name == "Locker7" || name == "Locker8" || name == "Locker9" || name == "Locker10" || name == "Locker11" || name == "Locker12" || name == "Locker13" || name == "Locker14" || name == "Locker15" || name == "Locker16" || name == "Locker17" || name == "Locker18" || name == "Locker19" || name == "Locker20" || name == "Locker21" || name == "Locker22" || name == "Locker23" || name == "Locker24" || name == "Locker25" || name == "Locker26" || name == "Locker27" || name == "Locker28" || name == "Locker29" || name == "Locker30" || name == "Locker31" || name == "Locker32" || name == "Locker33" || name == "Locker34" || name == "Locker35" || name == "Locker36" || name == "Locker37" || name == "Locker38" || name == "Locker39" || name == "Locker40" || name == "Locker41" || name == "Locker42" || name == "Locker43" || name == "Locker44" || name == "Locker45" || name == "Locker46" || name == "Locker47" || name == "Locker48" || name == "Locker49" || name == "Locker50" || name == "Locker51" || name == "Locker52")
        {
            // Only the exact names Locker1 to Locker52 reach this branch. Any other locker name
            // falls through.
            UiEventResponderScript.SetPurchasePanel(code.Value, objTrans);

        }
        else if (name == "1000Coins" || name == "2500Coins" || name == "5000Coins" || name == "9000Coins" || name == "20000Coins" || name =="RemoveAds")
        {
            // Coin packs and RemoveAds share one purchase panel, and the code tells them apart.
            UiEventResponderScript.SetPurchasePanel(code.Value, objTrans);
        }
        else if (name.ToLowerInvariant().Contains("headgears"))
        {


            // Clothing categories pass the full name and code on. The keyword inside the name
            // selects the branch, checked in the order listed here.
            UiEventResponderScript.PerformDressUpButtonsAnimations(name, code.Value);
        }
        else if (name == "WatchAD")
        {
            // Goes through the AdManager fallback chain for rewarded video.
            AdManager.AdController.ShowRewardedVideo();
        }
        else if (name.ToLowerInvariant().Contains("pants"))
        {
            UiEventResponderScript.PerformDressUpButtonsAnimations(name, code.Value);
        }
        else if (name.ToLowerInvariant().Contains("hairs"))
        {
            UiEventResponderScript.PerformDressUpButtonsAnimations(name, code.Value);
        }
        else if (name.ToLowerInvariant().Contains("faces"))
        {
            UiEventResponderScript.PerformDressUpButtonsAnimations(name, code.Value);
        }
        else if (name.ToLowerInvariant().Contains("chests"))
        {
            UiEventResponderScript.PerformDressUpButtonsAnimations(name, code.Value);
        }
        else if (name.ToLowerInvariant().Contains("shirts"))
        {
            UiEventResponderScript.PerformDressUpButtonsAnimations(name, code.Value);
        }
        else if (name.ToLowerInvariant().Contains("gloves"))
        {
            UiEventResponderScript.PerformDressUpButtonsAnimations(name, code.Value);
        }
        else if (name.ToLowerInvariant().Contains("boots"))
        {
            UiEventResponderScript.PerformDressUpButtonsAnimations(name, code.Value);
        }
        else if (name.ToLowerInvariant().Contains("skin"))
        {
            UiEventResponderScript.PerformDressUpButtonsAnimations(name, code.Value);
        }
        else if (name.ToLowerInvariant().Contains("capes"))
        {
            UiEventResponderScript.PerformDressUpButtonsAnimations(name, code.Value);
        }
        else if (name.ToLowerInvariant().Contains("belts"))
        {
            UiEventResponderScript.PerformDressUpButtonsAnimations(name, code.Value);
        }
        else if (name.ToLowerInvariant() == "itembordersqh")
        {
            Debug.Log("Code was here too..");
            // Exact match on "itembordersqh" in any letter case. It displays the saved hero
            // numbered by code.
            UiEventResponderScript.DisplaySuperHero(code.Value);

        }
        else if (name == "Super tap mgame")
        {
            // LoadScene finds scenes by name, so these names must match scenes included in the
            // build.
            SceneManager.LoadScene("TapSuperHero");
        }
        else if (name == "Super Jumper mgame")
        {
            SceneManager.LoadScene("play");
        }
        else if (name == "Pixel Hero mgame")
        {
        }
       
        else if (name == "Flying Superheroes mgame")
        {
            SceneManager.LoadScene("FlyingHero");
        }
    }

    
}
