/*
 * Passes a main transform and a product ID to the PurchaseConfirm component on the second child,
 * and in Start gives it this object's transform; the object needs at least two children.
 */
using UnityEngine;

public class UnlockScript : MonoBehaviour {

	private string ProductID;
	private Transform MainTransform;
	// Use this for initialization
	void Start () {
		transform.GetChild(1).GetComponent<PurchaseConfirm>().OrigTrans=transform;
	}

	public void SetInits(Transform t,string prod){
		MainTransform=t;
		transform.GetChild(1).GetComponent<PurchaseConfirm>().MainTransform=t;
		transform.GetChild(1).GetComponent<PurchaseConfirm>().ProductID=prod;
	}
}
