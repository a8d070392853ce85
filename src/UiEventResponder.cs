using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Carries out what EventsTransaltor makes of a click on the main scene: the pages, the hero types,
/// the dress-up rows, the super HQ and the purchase panel.
/// </summary>
public class UiEventResponder : MonoBehaviour
{
    [SerializeField]
    float PageWidth = 20;

    [SerializeField]
    GameObject[] Characters;      // 0 male human, 1 female human, 2 male alien, 3 female alien; each holds its dresses and save button

    [SerializeField]
    GameObject StackFullNotice;

    [SerializeField]
    DeleteConfirmation DeleteConfirmPanel;

    [SerializeField]
    CharacterLoader Loader;

    [SerializeField]
    SpriteRenderer SuperHeroDisplay;

    [SerializeField]
    UnlockScript PurchasePanel;

    [SerializeField]
    GameObject[] Buttons;         // kept from being clicked while the purchase panel is open

    int ActiveCharacter;
    AnimateDressUpItems ShownRow;

    void Start()
    {
        GameObject.Find("Text").GetComponent<Text>().text = SessionData.GameSession.Settings.Coins.ToString();
    }

    public void MoveCam(int pages)
    {
        Camera.main.transform.position += new Vector3(pages * PageWidth, 0, 0);
    }

    public void OpenMoreGamePage()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    public void SetActiveCharacter(int type)
    {
        for (int i = 0; i < Characters.Length; i++)
        {
            Characters[i].SetActive(i == type);
        }
        ActiveCharacter = type;
    }

    /// <summary>
    /// Shows the item row of the clicked category ("Hairs" shows the row under the character's
    /// "Hairs ..." dresser) and hides the row shown before.
    /// </summary>
    public void PerformDressUpButtonsAnimations(string name, int code)
    {
        foreach (Transform dresser in Characters[ActiveCharacter].transform)
        {
            if (dresser.GetComponent<DresserCore>() != null && name.ToLowerInvariant().Contains(dresser.name.Split(' ')[0].ToLowerInvariant()))
            {
                if (ShownRow != null)
                {
                    ShownRow.HideChildren();
                }
                ShownRow = dresser.GetComponentInChildren<AnimateDressUpItems>();
                ShownRow.ShowChildren();
            }
        }
    }

    /// <summary>
    /// True, with the notice shown, when all five slots hold a saved hero.
    /// </summary>
    public bool CheckCharacterStack()
    {
        for (int i = 1; i <= 5; i++)
        {
            if (!File.Exists(Application.persistentDataPath + "/_CharacterImage_" + i + ".png"))
            {
                return false;
            }
        }
        Debug.Log("All five slots hold a hero: delete one to save another.");
        StackFullNotice.SetActive(true);
        return true;
    }

    public void DeleteHeroRecordConfirmation(int code)
    {
        DeleteConfirmPanel.ReqDelCode = code;
        DeleteConfirmPanel.gameObject.SetActive(true);
    }

    public void DisplaySuperHero(int code)
    {
        SuperHeroDisplay.sprite = Loader.GetCharacterSprite(code);
    }

    /// <summary>
    /// Items sold for coins carry their price (1000 or 5000) as their code, handed on as it is; any
    /// other code names a store product, "iap" + code as in UnityIAP (2 no ads, 3 alien, 4
    /// equipment), and 9 to 13 for the coin packs.
    /// </summary>
    public void SetPurchasePanel(int code, Transform item)
    {
        foreach (GameObject btn in Buttons)
        {
            btn.GetComponent<BoxCollider2D>().enabled = false;
        }
        PurchasePanel.gameObject.SetActive(true);
        PurchasePanel.SetInits(item, code == 1000 || code == 5000 ? code.ToString() : "iap" + code);
    }
}
