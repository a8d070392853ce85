/*
 * Runs one play session. Start loads the monster sprite sheet and asks GameStateManager for the
 * data bank. Each load then triggers the next: the data bank callback requests the game state, and
 * the game state callback builds the level, the UI and the boss state. Levels come in groups of
 * ten, and every tenth level is a boss level with a countdown. When the timer runs out with the
 * boss still alive, play moves to a random earlier level of the same group until the player
 * chooses to fight the boss again. Shared state lives on this singleton, and progress is saved
 * when the application quits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using System;

public class GameManager : Singleton<GameManager>
{
    /// <summary>
    /// Callback signatures that GameStateManager invokes when a file copy, a data bank read or a
    /// game state read finishes. A failed read passes false and null.
    /// </summary>
    public delegate void FileLoadedIntoPersistant(string filename);
    public delegate void GameStateLoaded(bool isLoaded, GameStates loadedData);
    public delegate void DataBankLoaded(bool isLoaded, DataBank loadedData);


    //GAME Managers
    public GameStates _gs;
    /// <summary>
    /// Taken in Start with GetComponent, so a GameStateManager must sit on the same GameObject.
    /// </summary>
    public GameStateManager _gsm;
    public DataBank _db;
    /// <summary>
    /// Copy of the data bank record for the level being shown. CheckIfBossKilled treats a minionHP
    /// at or below zero here as the boss being dead.
    /// </summary>
    public levelSelect currentLevelSelected;
    public updateInfo _update;
    public FightManager _fightManager;
    public MonoHelpers _monoHelper;


    //START VARS
    public int currentLevel;
    public int currentEnemy;
    int counter;
    /// <summary>
    /// Seconds left on the boss countdown. It is decremented once per second by countDownTimer.
    /// </summary>
    public int timerValue = 0;

    //PUBLIC GAMEOBJECTS 
    public Image BG;
    public GameObject Enemy;
    public Image currentEnemyImage;
    public Image currentBG;



    //HEALTH OF BAG(CURRENT LEVEL)
    public int HP_CURRENT_LEVEL;

    //IMAGES
    public Image healthBar;
    public Image bossTimerBar;
    

    //GAMEOBJECTS
    //TIMERS
    public GameObject Timer, spikyExplosion, LastHitExplosion, BGChangeExplosion, ultimateKillExplosion;
    public GameObject ultimateKillButton, upgradeDamageButton, fightBossButton, bossText, collectiveCoins;
    public GameObject bossTimerGO, UnityAdsPopPanel, ExitPopupPanel;


    //TEXTS
    public Text HP_CURRENT_LEVEL_TEXT, CURRENT_LEVEL_TEXT, coinsCollected_TEXT, TOTAL_LEVELS_TEXT, UNITY_ADS_POPUP_TEXT,KILLSHOTS_REMAINING_TEXT,NEXT_UPGRADE_TEXT;
    public GameObject COUNTDOWN_TIMER;

    //Is gamestate Loaded
    public bool isGameStateLoaded;

    //TWEEN VARIABLES
    public TweenScale tweenEnemy;


    /// <summary>
    /// Indexed by getCurrentLevelEnemy, so it must be filled before the game state callback builds
    /// a level.
    /// </summary>
    public Sprite[] spriteArray;

    public GameObject IAPController;

    void Awake()
    {
       
    }

    // Use this for initialization
    void Start()
    {

        spriteArray = Resources.LoadAll<Sprite>("MONSTERSHEET_2048");

        // Must exist before LoadDataBankFirstTime, which uses it to copy files on a first run.
        _monoHelper = new MonoHelpers();

        //Get Game State manager
        _gsm = GetComponent<GameStateManager>();

        // Starts the load chain: data bank, then MyDataBankLoaded, then ReadGameStateFirstTime,
        // then MyGameStateLoaded.
        _gsm.LoadDataBankFirstTime();

        // Calls ShowVideoEveryMin by name every 60 seconds, starting 60 seconds after Start.
        InvokeRepeating("ShowVideoEveryMin", 60, 60);
    }


    void ShowVideoEveryMin()
    {
    }

    // Update is called once per frame
    void Update()
    {


    }



    void OnApplicationQuit()
    {
        Debug.Log("Going to Shut Down");
        // WriteData reads _gs, so this step depends on the game state having loaded.
        _gsm.WriteData();
    }

    public void MyFileLoaded(string fileName)
    {

    }

    public void MyDataBankLoaded(bool isLoaded, DataBank databank)
    {
        // On a failed read the chain stops here, and the game state is never requested.
        if (!isLoaded)
            return;
        // Stored before the game state is requested, because loadCurrentLevel reads _db.
        Singleton<GameManager>.instance._db = databank;
        Debug.Log("Data Bank Loaded Finally");
        _gsm.ReadGameStateFirstTime();



    }

    public void MyGameStateLoaded(bool isLoaded, GameStates gameState)
    {
        if (!isLoaded)
            return;
        Singleton<GameManager>.instance._gs = gameState;
        Debug.Log("GameStateLoaded !!");
        isGameStateLoaded = true;

        // These objects are created before loadCurrentLevel runs, since it writes into
        // currentLevelSelected and StartTimer calls _fightManager.
        currentLevelSelected = new levelSelect();
        _fightManager = new FightManager();
        _update = new updateInfo();
        loadCurrentLevel();
        DisplayUI();

        // Marks that the first-run copy is done, so later launches read the persistent files
        // directly.
        PlayerPrefs.SetInt("GameStartedForFirstTime", 1);

        // On a boss level whose boss is not yet marked beaten, the fight button is shown. For
        // example, gameLevel 30 gives Ceil(3.0) - 1 = 2, which is entry 2 of _bossInfo.
        if (currentLevel % 10 == 0)
        {
            bool status = _gs._bossInfo[int.Parse(((Mathf.Ceil(Singleton<GameManager>.instance._gs.gameLevel / 10f)) - 1).ToString())];
            if (!status)
            {
                fightBossButton.SetActive(true);
            }

        }

    }

    private void DisplayUI()
    {
        
        coinsCollected_TEXT.text = Singleton<GameManager>.instance._gs.totalCoinsCollected.ToString();
        HP_CURRENT_LEVEL_TEXT.text = Singleton<GameManager>.instance.currentLevelSelected.minionHP.ToString();

        // Shows the group number with three digits. For example, gameLevel 23 gives Ceil(2.3) = 3,
        // which displays as "003". Once every level is completed, the text is "011".
        if(!Singleton<GameManager>.instance._gs.AllLevelCompleted)
            CURRENT_LEVEL_TEXT.text = int.Parse(Mathf.Ceil(Singleton<GameManager>.instance._gs.gameLevel / 10f).ToString()).ToString("000");
        else
            CURRENT_LEVEL_TEXT.text = "0" + 11;
       
    }

    /// <summary>
    /// Shrinks the boss text to 0.8 over 0.25 s, waits 1.25 s, starts the tween back to full scale,
    /// then hides the text.
    /// </summary>
    IEnumerator tweenBossText()
    {

        TweenScale.Begin(Singleton<GameManager>.instance.bossText, 0.25f, new Vector3(0.8f,0.8f,0.8f));
        yield return new WaitForSeconds(1.25f);
        TweenScale.Begin(Singleton<GameManager>.instance.bossText, 0.25f, new Vector3(1f,1f,1f));
    
        Singleton<GameManager>.instance.bossText.SetActive(false);
    }


    /// <summary>
    /// Copies the record for _gs.gameLevel from _db. The keys are level ID strings, so a level with
    /// no record throws KeyNotFoundException.
    /// </summary>
    public void loadCurrentLevel()
    {
        currentLevel = Singleton<GameManager>.instance._gs.gameLevel;
        currentLevelSelected.levelID = _db.levelInfo[Singleton<GameManager>.instance.currentLevel.ToString()].levelID;
        currentLevelSelected.worldBG = _db.levelInfo[Singleton<GameManager>.instance.currentLevel.ToString()].worldBG;
        currentLevelSelected.coinsReward = _db.levelInfo[Singleton<GameManager>.instance.currentLevel.ToString()].coinsReward;
        currentLevelSelected.minionHP = _db.levelInfo[Singleton<GameManager>.instance.currentLevel.ToString()].minionHP;

        Debug.Log("Current Level is " + currentLevel);
        // Shows progress within the group. For example, levelID 23 shows "3/10", while 30 falls
        // into the else branch and shows "10/10".
        if (Singleton<GameManager>.instance.currentLevelSelected.levelID % 10 != 0)
        {
            Singleton<GameManager>.instance.TOTAL_LEVELS_TEXT.text = (Singleton<GameManager>.instance.currentLevelSelected.levelID % 10) + "/10";
        }
        else
        {
            Singleton<GameManager>.instance.TOTAL_LEVELS_TEXT.text = (10) + "/10";
        }
        HP_CURRENT_LEVEL = Singleton<GameManager>.instance.currentLevelSelected.minionHP;

        getCurrentLevelEnemy(currentLevel);
        loadBackGround(currentLevelSelected.worldBG);


        //IS THIS A BOSS LEVEL?
        if (currentLevelSelected.levelID % 10 == 0)
        {
            bossTimerGO.SetActive(true);
            bossTimerBar.fillAmount = 1;
            StartTimer();

        }
        else
        {
            bossTimerGO.SetActive(false);

        }

        if (currentLevel % 10 == 0)
        {
            bossText.SetActive(true);
            // Started by method name, so the string must match the coroutine's name.
            StartCoroutine("tweenBossText");
        }
        else
        {
            bossText.SetActive(false);
        }


    }

    /// <summary>
    /// Picks the enemy sprite from the level number. Each group of ten uses sprite indices from
    /// currentPhase*5 upward, where currentPhase is level / 10. For example, level 30 gives phase
    /// 3.
    /// </summary>
    void getCurrentLevelEnemy(int level)
    {
        int currentPhase = (level - level % 10) / 10;
        //NORMAL
        if ((level % 8) <= 7 && (level % 10) != 9 && (level % 10) != 0)
        {
            int bat = level % 10;
            if ((bat % 8) <= 4 && (bat % 8) >= 1)
            {

            }
            else
            {
                // Folds last digits 5 to 8 onto 1 to 4. For example, level 27 gives bat 7, which
                // becomes 3, so the index is (3 - 1) + 2*5 = 12.
                bat -= 4;
            }
            Enemy.GetComponent<Image>().sprite = spriteArray[(bat - 1) + (currentPhase * 5)];
        }
        //MAX LEVEL ENEMY        
        else if (level % 10 == 9)
        {
            // A last digit of 9 uses the first sprite of the phase. For example, level 29 gives
            // index 10.
            Enemy.GetComponent<Image>().sprite = spriteArray[(5 * currentPhase)];
        }
        //BOSS LEVEL
        else
        {
            // Boss levels use index level/2 - 1. For example, level 30 gives 14, and level 10
            // gives 4.
            Enemy.GetComponent<Image>().sprite = spriteArray[(level / 2) - 1];
        }

        // Restores full opacity and keeps the enemy's RGB colour.
        Singleton<GameManager>.instance.Enemy.GetComponent<Image>().color = new Color(Singleton<GameManager>.instance.Enemy.GetComponent<Image>().color.r, Singleton<GameManager>.instance.Enemy.GetComponent<Image>().color.g, Singleton<GameManager>.instance.Enemy.GetComponent<Image>().color.b, 1);
        // _updateInfo is read at updateLevel - 1, so updateLevel must be at least 1 and no larger
        // than the list length.
        Singleton<GameManager>.instance.NEXT_UPGRADE_TEXT.text = (Singleton<GameManager>.instance._db._updateInfo[Singleton<GameManager>.instance._gs.updateLevel - 1]).ToString()+ " Coins";
        Singleton<GameManager>.instance.KILLSHOTS_REMAINING_TEXT.text = "Remaining : " + Singleton<GameManager>.instance._gs.ultimateKillsRemaining.ToString();

    }

    void loadBackGround(int _currentBG)
    {
        // On the first level of a group, the background-change explosion spawns at the origin.
        // Only the z of -7 comes from the converted mouse position.
        if (currentLevel % 10 == 1)
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePosition.z = -7f;
            //TO THE EXPLOSION
            Instantiate(Singleton<GameManager>.instance.BGChangeExplosion, new Vector3(0, 0, mousePosition.z), Quaternion.identity);
        }
        // Loads the sprite named "BG" plus the number from Resources. For example, worldBG 3 loads
        // "BG3".
        BG.GetComponent<Image>().sprite = Resources.Load<Sprite>("BG" + _currentBG);
    }


    /// <summary>
    /// Gets the countdown length from FightManager and keeps the total in countDownTimerValue so
    /// each tick can shrink the bar evenly. CheckIfBossKilled is scheduled for the moment the
    /// countdown ends.
    /// </summary>
    public void StartTimer()
    {
        timerValue = _fightManager.BossTimeKill();
        countDownTimerValue = timerValue;
        Debug.Log("Timer Value IS " + timerValue);
        COUNTDOWN_TIMER.GetComponent<Text>().text = timerValue.ToString();
        Invoke("countDownTimer", 1);
        Invoke("CheckIfBossKilled", (timerValue));
    }

    int countDownTimerValue;

    /// <summary>
    /// Reschedules itself every second until timerValue reaches zero. For example, a 20 s timer
    /// takes 0.05 off the bar on each tick.
    /// </summary>
    void countDownTimer()
    {

        if (timerValue > 0)
        {
            
            bossTimerBar.GetComponent<Image>().fillAmount -= (1.0f / countDownTimerValue);
            timerValue--;
            COUNTDOWN_TIMER.GetComponent<Text>().text = timerValue.ToString();
            Invoke("countDownTimer", 1);
        }

    }

    /// <summary>
    /// Returns true only when the current level is a boss level and its minionHP is zero or below.
    /// In that case it marks the group's boss as beaten. In every other case it returns false, and
    /// on a failed boss it also shows the fight button, refills the health bar and moves play to a
    /// random level.
    /// </summary>
    public bool CheckIfBossKilled()
    {

        bossTimerGO.SetActive(false);

        if (currentLevel % 10 == 0)
        {
            //BOSS KILLED
            if (currentLevelSelected.minionHP <= 0)
            {
                 _gs._bossInfo[int.Parse(((Mathf.Ceil(Singleton<GameManager>.instance._gs.gameLevel / 10f)) - 1).ToString())] = true;
                Debug.Log("LEVEL CLEARED");
                return true;
            }
            else
            {
                //FIGHT THE BOSS BUTTOM ACTIVATED
                Debug.Log("LEVEL FAILED");
                fightBossButton.SetActive(true);
                //HEALTHBAR
                healthBar.fillAmount = 1;
                // GENERATE RANDOM LEVELS AND SHOW IT
                GenerateRandomLevels();
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Unity's integer Random.Range excludes its maximum. For example, gameLevel 30 picks a level
    /// from 21 to 29, so the "/10" text below never needs the "10/10" case.
    /// </summary>
    public void GenerateRandomLevels()
    {
        currentLevel = UnityEngine.Random.Range(Singleton<GameManager>.instance._gs.gameLevel - 9, Singleton<GameManager>.instance._gs.gameLevel);
        currentLevelSelected.levelID = _db.levelInfo[Singleton<GameManager>.instance.currentLevel.ToString()].levelID;
        currentLevelSelected.worldBG = _db.levelInfo[Singleton<GameManager>.instance.currentLevel.ToString()].worldBG;
        currentLevelSelected.coinsReward = _db.levelInfo[Singleton<GameManager>.instance.currentLevel.ToString()].coinsReward;
        currentLevelSelected.minionHP = _db.levelInfo[Singleton<GameManager>.instance.currentLevel.ToString()].minionHP;
        HP_CURRENT_LEVEL = Singleton<GameManager>.instance.currentLevelSelected.minionHP;
        getCurrentLevelEnemy(currentLevel);
        loadBackGround(currentLevelSelected.worldBG);
        DisplayUI();
        Singleton<GameManager>.instance.TOTAL_LEVELS_TEXT.text = (Singleton<GameManager>.instance.currentLevelSelected.levelID % 10 )+ "/10";

    }

    /// <summary>
    /// Refills health and rebuilds the level from _gs.gameLevel, which restarts the boss timer.
    /// </summary>
    public void FightWithBoss()
    {
        healthBar.GetComponent<Image>().fillAmount = 1;
        loadCurrentLevel();
    }


    public void DisplayCollectiveCoins()
    {
        StartCoroutine("displayCooolectiveCoins");
    }

    /// <summary>
    /// Shows the collected-coins object for one second.
    /// </summary>
    IEnumerator displayCooolectiveCoins()
    {
        collectiveCoins.SetActive(true);
        yield return new WaitForSeconds(1f);
        collectiveCoins.SetActive(false);

    }

    List<int> possibleNumbers = new List<int>();

    List<int> uniqueEnemyList = new List<int>();

    /// <summary>
    /// Shuffles 1 to 10 into uniqueEnemyList by drawing indices without replacement, then logs
    /// them. All ten numbers are removed again, so possibleNumbers ends each call empty.
    /// </summary>
    public void GetUniqueNumber()
    {
        uniqueEnemyList.Clear();
        int startRange = 1;
        int endRange = 10;
        int uniqueCount = 10;

        for (int p = startRange; p <= endRange; p++)
        {
            possibleNumbers.Add(p);
        }

        // A new System.Random is seeded from the clock on each call.
        System.Random rnd = new System.Random();

        int index;

        for (int i = 0; i < uniqueCount; i++)
        {
            index = rnd.Next(0, possibleNumbers.Count);
            uniqueEnemyList.Add(possibleNumbers[index]);
            possibleNumbers.RemoveAt(index);
        }

        for (int j = 0; j < uniqueEnemyList.Count; j++)
        {
            Debug.Log(uniqueEnemyList[j]);
        }

    }




}
