/*
 * Starts the hero's launch effects on the first frame the round timer runs: it enables Trail,
 * spawns StartSmoke, sets the jump flag, and clears that flag half a second later through smoke.
 * onlyonce keeps this to one launch until UIController.ResetPosition sets it back to true.
 */
using UnityEngine;

public class SantaTrail : MonoBehaviour {

    public GameObject Trail;
    public bool onlyonce; 
    public GameObject StartSmoke;
    Animator SAM;

    // Use this for initialization
    void Start () {
        onlyonce = true;
        SAM = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        if (onlyonce && InputManagerFSH.starttimer) {
            onlyonce = false;
            Trail.SetActive(true);
            Instantiate(StartSmoke, gameObject.transform.position,Quaternion.identity);
            SAM.SetBool("jump", true);
            Invoke("smoke", 0.5f);

        }

    }

    public void SantaReset() {
        SAM.SetBool("reset", true); 
    }

    public void smoke() {
        SAM.SetBool("jump", false);
        SAM.SetBool("reset", false);
    }
}
