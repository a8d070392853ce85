using UnityEngine;

/// <summary>
/// Base of a component that a scene holds once. The deriving class keeps its own Awake, so instance
/// finds the component on first use, and again once the one it held is destroyed.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
            }
            return _instance;
        }
    }
}
