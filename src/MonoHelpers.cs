using System.Collections;
using System.IO;
using UnityEngine;

public class MonoHelpers
{
    /// <summary>
    /// Copies a file of the streaming assets to the persistent data path, then calls back with its
    /// name. It is read with WWW, as on a phone the streaming assets lie inside the package.
    /// </summary>
    public IEnumerator LoadIntoPersistantDataPathFromLocalPath(string fileName, GameManager.FileLoadedIntoPersistant fileLoaded)
    {
        WWW www = new WWW(Helpers.formatLocalUrlToRead(fileName));
        yield return www;
        if (www.error == null)
        {
            File.WriteAllText(Helpers.formatLocalPersistentUrlToWrite(fileName), www.text);
            fileLoaded(fileName);
        }
        else
        {
            Debug.Log("ERROR: " + www.error);
        }
    }
}
