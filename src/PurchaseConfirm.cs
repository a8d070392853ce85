/*
 * Handles the confirm button of a purchase dialog. Product ids 1000 and 5000 are paid for with
 * in-game coins; any other id goes to UnlockManager.UnlockController.PurchaseItem. Every path
 * hides the dialog and turns the colliders in Buttons back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseConfirm : MonoBehaviour {

    public Transform MainTransform;
    public string ProductID;
    public Transform OrigTrans;

    [SerializeField]GameObject[] Buttons;

    public void MakePurchase() {
        
        // For these two ids the id string is also the coin price, e.g. 1000 costs 1000 coins.
        if (ProductID=="5000" || ProductID == "1000")
        {
            if (SessionData.GameSession.Settings.Coins >= int.Parse(ProductID)) 
            {
                SessionData.GameSession.Settings.Coins -= int.Parse(ProductID);
                DataCentre PD = new DataCentre();
                PD.SaveGameSetting(20, SessionData.GameSession.Settings);
                GameObject.Find("Text").GetComponent<Text>().text = SessionData.GameSession.Settings.Coins.ToString();
                // Stores the item as owned under the name of MainTransform, then hides it.
                PlayerPrefs.SetInt(MainTransform.name, 1);
                OrigTrans.gameObject.SetActive(false);
                MainTransform.gameObject.SetActive(false);
                ButoonEnable();
            }
            else {
                    // With too few coins the dialog closes, nothing is spent and no message is
                    // shown.
                    OrigTrans.gameObject.SetActive(false);
                    ButoonEnable();
            }       
        }
        else{
        UnlockManager.UnlockController.PurchaseItem(ProductID, MainTransform);
        OrigTrans.gameObject.SetActive(false);
        ButoonEnable();
        }
    }
    public void ClosePanel() {
       
        OrigTrans.gameObject.SetActive(false);
        ButoonEnable();
    }
    public void ButoonEnable() {
        // Every entry needs a BoxCollider2D.
        foreach (GameObject btn in Buttons)
        {
            
            btn.GetComponent<BoxCollider2D>().enabled = true;
        }
    }
}
