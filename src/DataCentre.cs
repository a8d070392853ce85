using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// This will save the player data and will be used for saving and loading the data
/// </summary>
public class DataCentre
{
    /// <summary>
    /// This is the default constructor
    /// </summary>
    public DataCentre() { }

    /// <summary>
    /// This will Load the data player has saved before
    /// </summary>
    /// <returns>The data struct type will be returned</returns>
    /// <param name="code">This is the supplied code</param>
    public SuperHeroDetail Load(int code)
    {
        string path = GetAppropriatePath(code);
        if (File.Exists(Application.persistentDataPath + "/" + path))
        {
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Open(Application.persistentDataPath + "/" + path, FileMode.Open);

            SuperHeroDetail info = (SuperHeroDetail)bf.Deserialize(file);
            file.Close();

            return info;
        }

        return null;
    }
    public GameSettings LoadGameSetting(int code)
    {
        string path = GetAppropriatePath(code);
        if (File.Exists(Application.persistentDataPath + "/" + path))
        {
            BinaryFormatter bf = new BinaryFormatter();
            using FileStream file = File.Open(Application.persistentDataPath + "/" + path, FileMode.Open);

            GameSettings info = (GameSettings)bf.Deserialize(file);
            file.Close();

            return info;
        }

        return null;
    }
    /// <summary>
    /// This will save the player data.
    /// </summary>
    /// <param name="code">This is used to save the player's data in respective path.</param>
    /// <param name="info">Player data</param>
    public void Save(int code, SuperHeroDetail info)
    {
        string path = GetAppropriatePath(code);

        BinaryFormatter bf = new BinaryFormatter();
        using FileStream file = File.Create(Application.persistentDataPath + "/" + path);
        bf.Serialize(file, info);
        file.Close();
    }

    public void SaveGameSetting(int code, GameSettings info)
    {
        string path = GetAppropriatePath(code);

        BinaryFormatter bf = new BinaryFormatter();
        using FileStream file = File.Create(Application.persistentDataPath + "/" + path);
        bf.Serialize(file, info);
        file.Close();
    }



    /// <summary>
    /// This gets the appropriate path
    /// </summary>
    /// <returns>string path</returns>
    /// <param name="code"> this is the code supplied or ID to save in</param>
    private string GetAppropriatePath(int code)
    {
        return "_slot_" + code + "_data.shma";
       
    }
}
