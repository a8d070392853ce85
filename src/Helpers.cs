using UnityEngine;

/// <summary>
/// Where the tap game's data files are read and written: in the editor the files of the streaming
/// assets themselves, on a device their copies in the persistent data path.
/// </summary>
public static class Helpers
{
    public static string formatLocalUrlToRead(string fileName)
    {
        return "file://" + Application.streamingAssetsPath + "/" + fileName;
    }

    public static string formatLocalPersistentUrlToRead(string fileName)
    {
        if (Application.isEditor)
        {
            return formatLocalUrlToRead(fileName);
        }
        return "file://" + Application.persistentDataPath + "/" + fileName;
    }

    public static string formatLocalUrlToWrite(string fileName)
    {
        return Application.streamingAssetsPath + "/" + fileName;
    }

    public static string formatLocalPersistentUrlToWrite(string fileName)
    {
        return Application.persistentDataPath + "/" + fileName;
    }
}
