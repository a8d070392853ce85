/*
 * Keeps a local cache of ad priority settings, refreshed from the ads server once at startup.
 * Awake makes the object persist across scenes, publishes it in AdsPriorityController and sets the
 * cache path. Start calls Save, which reads the cached list with Load, requests updates since the
 * first entry's LastUpdate, and overwrites the cache file with the deserialized response.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using UnityEngine;

public class SaveAdsPrefs : MonoBehaviour
{
    public static SaveAdsPrefs AdsPriorityController;
    public static string filePath = string.Empty;
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        AdsPriorityController = this;
        filePath = Application.persistentDataPath + "/AdsPrefs.data";
    }
    void Start()
    {
        Save();
    }

    #region Saving And Loading
    /// <summary>
    /// With no cache the request sends an empty lu value; otherwise lu carries
    /// RetrievedValues[0].LastUpdate as formatted by string concatenation, which is also empty when
    /// that value is null. Network, JSON and file errors are only logged.
    /// </summary>
    public async void Save()
    {
        try
        {
            using (WebClient client = new WebClient())
            {
                List<AdsRetrieval> RetrievedValues = Load();
                string data = string.Empty;
                if (RetrievedValues == null || RetrievedValues.Count == 0)
                {
                    data = await client.DownloadStringTaskAsync("http://ads.example/API/AdsInfo?lu=&gm=15");
                }
                else {
                   data = await client.DownloadStringTaskAsync("http://ads.example/API/AdsInfo?lu=" + RetrievedValues[0].LastUpdate + "&gm=15");
                }
                if (data != null)
                {
                    List<AdsRetrieval> Model = JsonConvert.DeserializeObject<List<AdsRetrieval>>(data);
                    File.WriteAllText(filePath, JsonConvert.SerializeObject(Model));
                }
            }

        }
        catch (Exception ex)
        {
            Debug.LogError("An exception occurred while fetching the details." + ex.Message);


        }
    }

    /// <summary>
    /// Returns null when the cache file is missing or cannot be read or parsed, which Save treats
    /// the same as an empty list.
    /// </summary>
    public List<AdsRetrieval> Load()
    {
        if (File.Exists(filePath))
        {
            try
            {
                string json = File.ReadAllText(filePath);
                return JsonConvert.DeserializeObject<List<AdsRetrieval>>(json);
            }
            catch (Exception)
            {
                return null;
            }
        }
        return null;
    }
    #endregion
}

[System.Serializable]
public class AdsRetrieval
{
    public string AdName { get; set; }
    public int Priority { get; set; }
    public DateTime? LastUpdate { get; set; }
    public List<AdTypeInfo> ParametersInfo { get; set; }
}

[System.Serializable]
public class AdTypeInfo
{
    public string ParameterName { get; set; }
    public string AdType { get; set; }
}
