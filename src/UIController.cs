/*
 * Copies the static round state of InputManagerFSH and saved PlayerPrefs values into UI texts
 * every frame. It also provides button handlers for resetting the hero, quitting, reloading and
 * opening external pages. Start hides the loading screen after five seconds if it is showing. The
 * hero's SantaTrail and SuperHeroController are looked up by tag when needed and cached in ST and
 * SHC.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class UIController : MonoBehaviour{

    public Text Score;
    public Text Time;
    public Text HighScore;
    public Text GameOverScore;
    public Text GameOverHighScore;
    public Text GameOverCoins;
    public Text SelectScreenHighScore;
    public Text Coins;
    public Text SelectionScreenCoins;
    public GameObject LoadingScreen;
    public GameObject SelectionScreen;
    public GameObject QuitDialogue;
    SuperHeroController SHC;
  	SantaTrail ST;
   
  
    void Start() {
        UnityEngine.Time.timeScale = 1;
        if (LoadingScreen.activeInHierarchy)
        {
            Invoke("EndLoading", 5);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // In these custom formats each 0 pads a digit and the letters are literal, so a time of
        // 7.6 shows as 08sec and a score of 5 as 05KM.
        Time.text = InputManagerFSH.time.ToString("00sec");
        Score.text = InputManagerFSH.Score.ToString("00KM");
        HighScore.text = PlayerPrefs.GetInt("HighScore").ToString();
        SelectScreenHighScore.text = PlayerPrefs.GetInt("HighScore").ToString();
        GameOverScore.text = InputManagerFSH.TempScore.ToString("00m");
        GameOverHighScore.text = PlayerPrefs.GetInt("HighScore").ToString();
        GameOverCoins.text = PlayerPrefs.GetInt("coins").ToString();
         // A stored value of 0 or below shows as 0.
         if (PlayerPrefs.GetInt("coins") > 0)
        {
            Coins.text = PlayerPrefs.GetInt("coins").ToString();
            SelectionScreenCoins.text = PlayerPrefs.GetInt("coins").ToString();
        }
        else
        {
            Coins.text = "0";
            SelectionScreenCoins.text = "0";
        }
        // Escape opens the quit dialog only while the selection screen is active, and GetKey is
        // true on every frame the key is held.
        if (SelectionScreen.activeInHierarchy && Input.GetKey(KeyCode.Escape))
        {
            QuitDialogue.SetActive(true);
        }
    }
    

    /// <summary>
    /// Puts the hero back at its start: resets the animator, turns the trail off, re-arms onlyonce
    /// so the launch effects play again, clears the velocity and moves both objects to fixed
    /// positions. Storing 2 in IsPlayingFirstTime allows the new-high-score effect from then on.
    /// </summary>
    public void ResetPosition() {
        ST = GameObject.FindGameObjectWithTag("HeroInner").GetComponent<SantaTrail>();
        SHC = GameObject.FindGameObjectWithTag("Hero").GetComponent<SuperHeroController>();
        ST.SantaReset();
        ST.transform.position = new Vector3(0, -2.46f, 0);
        ST.Trail.SetActive(false);
        ST.onlyonce = true;
        SHC.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        SHC.transform.position = new Vector3(0, 5.57f, 0);
        PlayerPrefs.SetInt("IsPlayingFirstTime", 2);
    }

    public void ResetStats() {
        // A time of 0 makes the next InputManagerFSH.Update run its end-of-round branch, which
        // shows the game-over screen and resets time to 15.
        InputManagerFSH.time = 0;
        InputManagerFSH.Score = 0;
        InputManagerFSH.starttimer = false;
        InputManagerFSH.once = true;
    }

    public void Quit() {
        // Calls InterstialButton only when Ads is false, then loads MainScene either way.
        if (!SessionData.GameSession.Settings.Ads)
        {
            AdManager.AdController.InterstialButton();
        }
        SceneManager.LoadScene("MainScene");
	}

    public void BackButton() {
        QuitDialogue.SetActive(true);
    }

    public void EndLoading() {
        LoadingScreen.SetActive(false);
    }

    public void ShowLeaderBoard() {
        
	}

    /// <summary>
    /// Uses the cached SHC, so ResetPosition or GetSuperHeroFly must have run first.
    /// </summary>
    public void RBReseter() {
        SHC.RBDisable();
    }

    public void GetSuperHeroFly() {
		// Both are looked up again if either cache is empty.
		if (SHC == null || ST == null) {
			ST = GameObject.FindGameObjectWithTag ("HeroInner").GetComponent<SantaTrail> ();
			SHC = GameObject.FindGameObjectWithTag ("Hero").GetComponent<SuperHeroController> ();
		}
        SHC.Fly();
    }

    /// <summary>
    /// Opens an external page in the browser, as twitter, MoreGames and Rate do.
    /// </summary>
    public void fb() {
        Application.OpenURL("https://www.facebook.com/ZalviLio");
    }

    public void twitter() {
        Application.OpenURL("https://twitter.com/zalvilio");
    }

        public void MoreGames() {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    public void ReloadLevel() {
        // Reloads the scene that is currently loaded.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Rate() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zalvilio.superfast");
    }
}
