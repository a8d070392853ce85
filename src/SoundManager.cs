/*
 * Keeps one instance in a static field and plays music through its own AudioSource. Tap sounds and
 * muting also reach the AudioSource on the object named GameManager, which is looked up by name on
 * each call.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance
    {
        get { return instance; }
    }

    static SoundManager instance = null;
    public AudioClip Backgroundclip;
    public AudioClip Gameplayclip;

    public AudioClip TapSoundClip;
    public AudioSource AS;

    void Awake()
    {
        Time.timeScale = 1;
        // A later copy destroys its own object and returns before touching instance or AS.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;

        AS = GetComponent<AudioSource>();
    
    }

    public void GamePlaySound() {
        AS.clip = Gameplayclip;
        AS.Play();
	}
   

    public void TapSound() {
        GameObject.Find("GameManager").GetComponent<AudioSource>().Play();
    }

    public void SoundON() {
        
        AS.mute = false;
        GameObject.Find("GameManager").GetComponent<AudioSource>().mute = false;
    }

    public void SoundOFF()
    {
        AS.mute = true;
        GameObject.Find("GameManager").GetComponent<AudioSource>().mute = true;
    }
}
