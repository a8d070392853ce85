/*
 * Destroys its own GameObject 3.5 seconds after Start.
 */
using UnityEngine;

public class destroyer : MonoBehaviour {
	private void Start () {
        Invoke("SelfDestroyer",3.5f);
    }

    private void SelfDestroyer() {
        Destroy(gameObject);
    }
}
