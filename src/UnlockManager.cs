/*
 * Unity IAP gets the three non-consumable products and the coin pack ids, and the store controller
 * it hands back in OnInitialized is kept for buying. PurchaseItem stores the clicked item before
 * starting a purchase. ProcessPurchase reads that item for any product that is neither a coin pack
 * nor no ads, so each purchase pairs with the last item stored. Every completed purchase saves the
 * settings to slot 20 and rewrites the coin text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Buys store products through Unity IAP and grants what was paid: a coin pack its coins, no ads the
/// ads flag, any other product the item it unlocks. At start it hides the locks already bought.
/// </summary>
public class UnlockManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set in Awake; a later instance replaces the earlier one.
    /// </summary>
    public static UnlockManager UnlockController;

    // The coin packs' product ids (shop codes 9 to 13) and their coins.
    static Dictionary<string, int> CoinPacks = new Dictionary<string, int> { { "iap9", 1000 }, { "iap10", 2500 }, { "iap11", 5000 }, { "iap12", 9000 }, { "iap13", 20000 } };

    [SerializeField]
    GameObject[] Locks;

    IStoreController StoreController;
    Transform PurchasedItem;

    void Awake()
    {
        UnlockController = this;
    }

    void Start()
    {
        foreach (GameObject locker in Locks)
        {
            // GetInt gives 0 for a key never set, so only the names ProcessPurchase stored as 1
            // are hidden.
            if (PlayerPrefs.GetInt(locker.name) == 1)
            {
                locker.SetActive(false);
            }
        }

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(UnityIAP.IAP_BUY_NO_ADS, ProductType.NonConsumable);
        builder.AddProduct(UnityIAP.IAP_BUY_ALIEN, ProductType.NonConsumable);
        builder.AddProduct(UnityIAP.IAP_BUY_EQUIPMENTS, ProductType.NonConsumable);
        foreach (string pack in CoinPacks.Keys)
        {
            // Consumable, so a pack can be bought again and adds its coins each time.
            builder.AddProduct(pack, ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    public void PurchaseItem(string productId, Transform item)
    {
        PurchasedItem = item;
        StoreController.InitiatePurchase(productId);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        StoreController = controller;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        string id = e.purchasedProduct.definition.id;
        if (CoinPacks.ContainsKey(id))
        {
            // For example, with 1200 coins, iap11 leaves 6200.
            SessionData.GameSession.Settings.Coins += CoinPacks[id];
        }
        else if (id == UnityIAP.IAP_BUY_NO_ADS)
        {
            SessionData.GameSession.Settings.Ads = true;
        }
        else
        {
            PlayerPrefs.SetInt(PurchasedItem.name, 1);
            PurchasedItem.gameObject.SetActive(false);
        }
        DataCentre PD = new DataCentre();
        PD.SaveGameSetting(20, SessionData.GameSession.Settings);
        // Finds the coin label by the object name Text, as UiEventResponder does at start.
        GameObject.Find("Text").GetComponent<Text>().text = SessionData.GameSession.Settings.Coins.ToString();
        Debug.Log("Purchase of " + id + " completed");
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + reason);
    }
}
