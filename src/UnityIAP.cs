/*
 * Holds store product identifier strings as public constants for other scripts to use. Start and
 * Update are empty, so the component does nothing on its own, and pub is only held here.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class UnityIAP : MonoBehaviour
{
    // General product identifiers for the consumable and non-consumable products.
    public const string IAP_ADD_ULTIMATE_KILL = "ultimatekill";
	public const string IAP_BUY_NO_ADS = "iap2";
	public const string IAP_BUY_ALIEN = "iap3";
	public const string IAP_BUY_EQUIPMENTS = "iap4";
	public const string IAP_BUY_ALL = "iap5";
	public const string IAP_BUY_1_SH = "iap6";
	public const string IAP_BUY_3_SH = "iap7";
	public const string IAP_BUY_10_SH = "iap8";
  
    // Use this for initialization
	public Plus1SH pub;
	void Start () 
    {

    }
	
	// Update is called once per frame
	void Update ()
    {

    }
}
