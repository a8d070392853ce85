using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class SplashDisp : MonoBehaviour
{
    VideoPlayer Vp;
    bool PlayStarted = false;
    // Start is called before the first frame update
    void Start()
    {
        Vp = GetComponent<VideoPlayer>();       
        Vp.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (Vp.isPlaying && PlayStarted == false)
        {
            PlayStarted = true;
        }else if (Vp.isPlaying == false && PlayStarted)
        {
            PlayStarted = false;
            SceneManager.LoadSceneAsync("MainScene");
        }
    }
}
