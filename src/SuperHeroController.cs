/*
 * Pushes the Hero-tagged Rigidbody2D upward on each Fly call and caps the upward speed at 30.
 */
using UnityEngine;

public class SuperHeroController : MonoBehaviour {


    Rigidbody2D RB;
    bool checkfly;
    Vector2 velocity = new Vector2(0f, 30f);
    // Use this for initialization

    void Start () {
        RB = GameObject.FindWithTag("Hero").GetComponent<Rigidbody2D>();
    }

    private void OnEnable() {
        RB = GameObject.FindWithTag("Hero").GetComponent<Rigidbody2D>();
    }

    public void RBDisable() {
            RB = null;
    }

    public void Fly() {
		
	    // RBDisable clears the reference, so the next Fly looks the body up again by tag.
	    if (RB == null) {
                RB = GameObject.FindWithTag("Hero").GetComponent<Rigidbody2D>();
      }
      RB.AddRelativeForce(new Vector2 (0,100));
	  // Above 30 the whole velocity is replaced by (0, 30), so sideways speed is lost too.
	  if ((RB.velocity.y) > 30 ) {
       RB.velocity = velocity;
      }
        }

}
