/*
 * Loads and saves the two JSON files. On a first run outside the editor, each file is first copied
 * into the persistent data path by MonoHelpers, and the copy callback then reads it. Otherwise the
 * file is read straight away. Reads run as WWW coroutines, are parsed with MiniJSON and are handed
 * to GameManager's callbacks, which chain the data bank load to the game state load. WriteData
 * rebuilds the game state JSON by hand, using the same keys that LoadGameState reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using MiniJSON;
using System.Linq;
using UnityEngine.UI;

public class GameStateManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Creates the first-run flag as 0. GameManager sets it to 1 once the game state has
        // loaded.
        if (!PlayerPrefs.HasKey("GameStartedForFirstTime"))
        {
            PlayerPrefs.SetInt("GameStartedForFirstTime", 0);
        }
        // Requires the text field to be assigned in the scene.
        text.text = PlayerPrefs.GetInt("GameStartedForFirstTime").ToString();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

   

    public Text text;

    void Awake()
    {
        Debug.Log(Application.persistentDataPath);
    }



    public void LoadDataBankFirstTime()
    {
        Debug.Log("Data Bank Manager");

        // PlayerPrefs.GetInt returns 0 for an absent key, so a first run is detected even before
        // Start creates the flag. The editor always reads directly.
        if (PlayerPrefs.GetInt("GameStartedForFirstTime") == 0 && !Application.isEditor)
        {
            Debug.Log("Game Running For the First Time");

            // The copy coroutine runs on this MonoBehaviour and reports back with the file name.
            StartCoroutine(Singleton<GameManager>.instance._monoHelper.LoadIntoPersistantDataPathFromLocalPath(GameConstants.DATA_BANK_FILE_NAME,
            new GameManager.FileLoadedIntoPersistant(OnFileWrittenToPersistantDataPath)));
        }
        else
        {
            Debug.Log("Game not running for the first time ");
 
            ReadDataBank(new GameManager.DataBankLoaded(Singleton<GameManager>.instance.MyDataBankLoaded));
        }
    }

    //FILE LOADED CALLBACK
    void OnFileWrittenToPersistantDataPath(string filename)
    {
        //IS THIS THE DATA BANK
        if (filename.Equals(GameConstants.DATA_BANK_FILE_NAME))
        {
            Debug.Log("DATA BANK WRITTEN TO PERSISTANT DATA PATH SUCCESSFULLY");
            ReadDataBank(new GameManager.DataBankLoaded(Singleton<GameManager>.instance.MyDataBankLoaded));

        }
        else if (filename.Equals(GameConstants.GAME_STATE_FILE_NAME))
        {
            Debug.Log("GAME STATE WRITTEN TO PERSISTANT DATA PATH SUCCESSFULLY");

            ReadGameState(new GameManager.GameStateLoaded(Singleton<GameManager>.instance.MyGameStateLoaded));
        }
    
    }


    //READ THE DATA BANK FILE
    public void ReadDataBank(GameManager.DataBankLoaded dataBankLoaded)
    {
        //CONTINUE READING DATA
        StartCoroutine(LoadFromDataBankFile(dataBankLoaded));
    }
      

    public IEnumerator LoadFromDataBankFile(GameManager.DataBankLoaded dataBankLoaded)
    {
        string dbFilePath = Helpers.formatLocalPersistentUrlToRead(GameConstants.DATA_BANK_FILE_NAME);
        Debug.Log(dbFilePath);
        WWW www = new WWW(dbFilePath);
        yield return www;
        if (www.error == null)
        {
            Debug.Log("DATA " + www.text);
            //Analyze The Data and put into proper structure
            LoadDataBank(www.text, dataBankLoaded);
        }
        else
        {
            Debug.Log("ERROR: " + www.error);
            dataBankLoaded(false, null);
        }

        yield return null;
    }


    /// <summary>
    /// Expects the JSON shape {"DataBank":{"LevelState":[...],"HeroUpdates":[...]}}. For a null
    /// string the callback is never called, so loading stops.
    /// </summary>
    public void LoadDataBank(string jsonString, GameManager.DataBankLoaded dataBankLoaded)
    {
        if (jsonString != null)
        {
            DataBank _db = new DataBank();
            //Load Data from Database
            Debug.Log(jsonString);
            var jsonObject = Json.Deserialize(jsonString) as IDictionary;
            Debug.Log("JSON DICTIONARY" + jsonObject.ToString());
            IDictionary dataBankJSON = jsonObject["DataBank"] as IDictionary;
            IList levelInfoList = dataBankJSON["LevelState"] as IList;
            IList updateInfoList = dataBankJSON["HeroUpdates"] as IList;


            _db.levelInfo = GetLevelInfo(levelInfoList);
            _db._updateInfo = GetUpdateInfo(updateInfoList);
                
            dataBankLoaded(true, _db);
        }
        else
        {

            Debug.Log("DATA BANK EMPTY HAI");
        }

    }


    /// <summary>
    /// Keeps the file's order, because GameManager reads an entry at updateLevel - 1.
    /// </summary>
    List<int> GetUpdateInfo(IList updateInfoList)
    {

        List<int> _updateInfo = new List<int>();

        for (int i = 0; i < updateInfoList.Count; i++)
        {
            _updateInfo.Add(Convert.ToInt32(updateInfoList[i]));

        }

       
        return _updateInfo;


    }

    /// <summary>
    /// Keys each record by its levelID text. A duplicate levelID makes Dictionary.Add throw
    /// ArgumentException.
    /// </summary>
    Dictionary<string, levelSelect> GetLevelInfo(IList levelList)
    {
        Dictionary<string, levelSelect> levelInfo = new Dictionary<string, levelSelect>();
        IDictionary tempDictLevel = null;

        for (int i = 0; i < levelList.Count; i++)
        {
            levelSelect _p = new levelSelect();

            tempDictLevel = levelList[i] as IDictionary;
            _p.levelID = Convert.ToInt32(tempDictLevel["levelID"]);
            _p.worldBG = Convert.ToInt32(tempDictLevel["worldBG"]);
            // HP is scaled by five. For example, 40 in the file becomes 200.
            _p.minionHP = Convert.ToInt32(tempDictLevel["minionHP"]) * 5;
            _p.coinsReward = Convert.ToInt32(tempDictLevel["coinsReward"]);
            levelInfo.Add(_p.levelID.ToString(), _p);
            
            _p = null;
            // Empties the parsed entry once its fields have been copied.
            tempDictLevel.Clear();
            tempDictLevel = null;
        }

        return levelInfo;


    }


    //GAME STATE LOADED FIRST TIME
    public void ReadGameStateFirstTime()
    {
        Debug.Log("Game State Manager");

        // Uses the same first-run check as the data bank, so both files are either copied or both
        // read directly.
        if (PlayerPrefs.GetInt("GameStartedForFirstTime") == 0 && !Application.isEditor)
        {

            StartCoroutine(Singleton<GameManager>.instance._monoHelper.LoadIntoPersistantDataPathFromLocalPath(GameConstants.GAME_STATE_FILE_NAME,
            new GameManager.FileLoadedIntoPersistant(OnFileWrittenToPersistantDataPath)));
        }
        else
        {
            ReadGameState(new GameManager.GameStateLoaded(Singleton<GameManager>.instance.MyGameStateLoaded));
        }
    }


   

    //READ THE GAME STATE
    public void ReadGameState(GameManager.GameStateLoaded gameStateLoaded)
    {
        //CONTINUE READING DATA
        StartCoroutine(LoadFromGameStateFile(gameStateLoaded));
    }


    public IEnumerator LoadFromGameStateFile(GameManager.GameStateLoaded gameStateLoaded)
    {
        string gsFilePath = Helpers.formatLocalPersistentUrlToRead(GameConstants.GAME_STATE_FILE_NAME);
        Debug.Log(gsFilePath);
        WWW www = new WWW(gsFilePath);
        yield return www;
        if (www.error == null)
        {
            Debug.Log("DATA " + www.text);
            //Analyze The Data and put into proper structure
            LoadGameState(www.text, gameStateLoaded);
        }
        else
        {
            Debug.Log("ERROR: " + www.error);
            gameStateLoaded(false, null);
        }

        yield return null;
    }


    /// <summary>
    /// Reads gameLevel, updateLevel, totalCoins, BossStatus, UltimateKillsRemaining and
    /// AllLevelCompleted from the "GameState" object. For a null string the callback is never
    /// called.
    /// </summary>
    public void LoadGameState(string jsonString, GameManager.GameStateLoaded gameStateLoaded)
    {
        if (jsonString != null)
        {
            GameStates gs = new GameStates();
            //Load Data from Database
            var jsonObject = Json.Deserialize(jsonString) as IDictionary;
            Debug.Log("JSON DICTIONARY" + jsonObject.ToString());
            IDictionary gameStateJSON = jsonObject["GameState"] as IDictionary;
            gs.gameLevel = Convert.ToInt32(gameStateJSON["gameLevel"]);
            gs.updateLevel = Convert.ToInt32(gameStateJSON["updateLevel"]);
            gs.totalCoinsCollected = Convert.ToInt32(gameStateJSON["totalCoins"]);
            IList bossInfoList = gameStateJSON["BossStatus"] as IList;
            gs.ultimateKillsRemaining = Convert.ToInt32(gameStateJSON["UltimateKillsRemaining"]);
            gs.AllLevelCompleted = Convert.ToBoolean(gameStateJSON["AllLevelCompleted"]);
            gs._bossInfo = GetBossInfo(bossInfoList);
        

            gameStateLoaded(true, gs);
        }
        else
        {

            Debug.Log("GAME STATE  EMPTY HAI");
        }

    }

    /// <summary>
    /// Entry n stands for the boss of group n + 1. For example, entry 2 is level 30.
    /// </summary>
    List<bool> GetBossInfo(IList bossInfoList)
    {
        List<bool> _bossInfo = new List<bool>();

        for (int i = 0; i < bossInfoList.Count; i++)
        {
            _bossInfo.Add(Convert.ToBoolean(bossInfoList[i]));

        }

        return _bossInfo;


    }

    /// <summary>
    /// Builds a separate list of the boss flags for Json.Serialize.
    /// </summary>
    public List<bool> BossStatusToFile()
    {
        List<bool> _bossStatus = new List<bool>();
        for (int i = 0; i < Singleton<GameManager>.instance._gs._bossInfo.Count; i++)
        {
            _bossStatus.Add(Singleton<GameManager>.instance._gs._bossInfo[i]);

        }

        return _bossStatus;
    }

    //WRITE THE STATES TO PERSISTANT FILE
    public void WriteData()
    {

        // Booleans are written as lowercase true/false so the output is valid JSON.
        Debug.Log("Writing data to File, Please Wait");
        //GAMESTATE INFO
        string jsonString = "{\"GameState\":{\"updateLevel\":" + Singleton<GameManager>.instance._gs.updateLevel + ",\"gameLevel\":" + Singleton<GameManager>.instance._gs.gameLevel
            + ",\"totalCoins\":" + Singleton<GameManager>.instance._gs.totalCoinsCollected + ",\"BossStatus\":" + Json.Serialize(BossStatusToFile()) + ",\"UltimateKillsRemaining\":" 
            +   Singleton<GameManager>.instance._gs.ultimateKillsRemaining + ",\"AllLevelCompleted\":" + (Singleton<GameManager>.instance._gs.AllLevelCompleted ? "true" : "false") + "}}";

        string filePath;
        //GAMESTATE FILE
        if (Application.isEditor)
        {
            filePath = Helpers.formatLocalUrlToWrite(GameConstants.GAME_STATE_FILE_NAME);
        }
        else
        {
            filePath = Helpers.formatLocalPersistentUrlToWrite(GameConstants.GAME_STATE_FILE_NAME);
        }

        // File.CreateText replaces any existing file at that path.
        StreamWriter sw_gs = File.CreateText(filePath);
        sw_gs.WriteLine(jsonString);
        sw_gs.Close();
    }


}
