/*
 * Runs the tap-to-score round. Each tap through InputChecker plays a sound, spawns an effect at
 * the pointer, starts the countdown and adds a point, and a run of taps set by BonusLimit adds two
 * seconds. Update counts the timer down, fires the warning animation at six seconds, and shows a
 * new-high-score effect once per round. At zero it ends the round: it shows the game-over screen,
 * adds coins, saves the high score and calls reseter. Most round state is static, so UIController
 * and SantaTrail read and reset it directly.
 */
using UnityEngine;

public class InputManagerFSH : MonoBehaviour {

    public static int Score;
    public static float time;
    public GameObject blast;
    public GameObject NewHighScore;
    public GameObject SuperHero;
    /// <summary>
    /// Compared for equality with TapCountBonus, which counts taps since the last bonus.
    /// </summary>
    public int BonusLimit = 100;
    private static int HighScore;
    public static bool starttimer;
    public GameObject GameOverScreen;
    public float MaxTime;
    public static float TempScore;
    /// <summary>
    /// Limits the new-high-score effect to one per round; reseter and UIController.ResetStats set
    /// it back to true.
    /// </summary>
    public static bool once;
    public static bool IsClicking;
    public static float Health = 100;
    private int tapcount;
	private Vector3 currentpos;
    private int FirstTimeCheck;
    public GameObject CSM;
    private static int achievementcheck;
    public GameObject SoundManager;
    public GameObject GamePlay;
    public GameObject ViewAds;
    private int TapCountBonus;
    public GameObject TimeAdded;
    public GameObject timeContentGamePlay; 
    private Animator timeContentGamePlayAnim;
    private bool showInterstitial;
    private bool showInterstital = true;

    private void Awake() {
        
    }

    void Start () {
        timeContentGamePlayAnim = timeContentGamePlay.GetComponent<Animator>();
        // Each round starts with 15 seconds, the same value reseter restores.
        time = 15;
        TapCountBonus = 0;
        Time.timeScale = 1;
        once = true;
        SuperHero = GameObject.FindGameObjectWithTag("Hero");
        // A missing HighScore key marks a first run. All four keys are written only then, so
        // IsPlayingFirstTime starts at 1 until UIController.ResetPosition raises it to 2.
        if (!PlayerPrefs.HasKey("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", 0);
            PlayerPrefs.SetInt("IsPlayingFirstTime", 1);
            PlayerPrefs.SetInt("Coins",0);
            PlayerPrefs.SetInt("Achievement", 0);
        }
    }

    private void Update()
    {
        // Read again every frame so the comparison below uses the saved best score.
        HighScore = PlayerPrefs.GetInt("HighScore");
        if (starttimer) {
            time -= Time.deltaTime;
        }
        
        // The Start trigger fires on every frame while six seconds or less remain, not just once;
        // reseter fires Stop.
        if (time <= 6) {
            timeContentGamePlayAnim.SetTrigger("Start");
		}

        FirstTimeCheck = PlayerPrefs.GetInt("IsPlayingFirstTime");
        //If condition for popping new high score pref
        if (Score > HighScore && FirstTimeCheck > 1 && once) {
            if (SuperHero == null) {
                SuperHero = GameObject.FindGameObjectWithTag("Hero");
            }
            Debug.Log("new HighScore==> " + once);
            // Placed at x 0, 20 units above the hero on the y axis.
            Instantiate(NewHighScore, new Vector3(0, SuperHero.transform.position.y+20, 0), Quaternion.identity);
            once = false;
        }
            // The end of round runs once, because reseter sets time back to 15 and stops the timer
            // in the same frame.
            if (time <= 0) {
				GamePlay.SetActive (false);
                GameOverScreen.SetActive(true);
                // Integer division, so 23 points earn 4 coins.
                SessionData.GameSession.Settings.Coins+= Score/ 5;
                DataCentre PD = new DataCentre();
                PD.SaveGameSetting(20, SessionData.GameSession.Settings);
                if (HighScore < Score) {
                    HighScore = Score;
                    PlayerPrefs.SetInt("HighScore", HighScore);
				}
			// Score is copied before reseter zeroes it, so the game-over screen can still show it.
			TempScore = Score;
				reseter ();
		}
}

    public void timereseter() {
        Time.timeScale = 1;
    }

   public void reseter() {
        TapCountBonus = 0;
        timeContentGamePlayAnim.SetTrigger("Stop");
        starttimer = false;
        once = true;
        time = 15;
		Score = 0;
		
		}
	
 public void InputChecker() {
        IsClicking = true;
        SoundManager.GetComponent<SoundManager>().TapSound();
        // Input.mousePosition is in screen pixels; the effect uses that x, the y plus 5, and a
        // fixed z of -3.5.
        currentpos = Input.mousePosition;
        currentpos.y = currentpos.y + 5;
        Instantiate(blast, new Vector3(currentpos.x,currentpos.y,-3.5f), Quaternion.identity);

		// The first tap of a round starts the countdown.
		starttimer = true;
        ScoreCounter();
    }

    public void ScoreCounter() {

        Score++;
        
		// With BonusLimit 100, taps 1 to 100 raise the counter to 100 and tap 101 pays out two
		// seconds and resets it, so a bonus comes every 101 taps.
		if (BonusLimit == TapCountBonus) {
			TapCountBonus = 0;
			time += 2;
            if (SuperHero == null) {
                SuperHero = GameObject.FindGameObjectWithTag("Hero");
            }
            Instantiate(TimeAdded, new Vector3(0, SuperHero.transform.position.y + 20, 0), Quaternion.identity);
		} else {
			TapCountBonus += 1;
		}
		// Every tap also calls setcoins on the economy of the CharacterSelectionManager attached
		// to CSM.
		CSM.GetComponent<CharacterSelectionManager> ().economy.setcoins ();
		Debug.Log(CSM.GetComponent<CharacterSelectionManager> ().economy.getcoins ());

    }

    public void CameraReseter() {
       
    }

    public void ShowAds() {
        
	}
}
