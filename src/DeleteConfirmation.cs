/*
 * Deletes the saved image and data file of the hero slot in ReqDelCode. It then redraws the slots
 * and closes the confirmation panel.
 */
using System.IO;
using UnityEngine;

public class DeleteConfirmation : MonoBehaviour
{

    public int ReqDelCode { get; set; }

    
    [SerializeField]
    CharacterLoader charachter;

    [SerializeField]
    GameObject DeleteConfirmPanel;

    public void DeleteHeroRecord()
    {
        Debug.Log("This is code" + ReqDelCode);

        // A value of zero or less means no slot was chosen. The image file's existence decides
        // whether a hero is present.
        if (ReqDelCode <= 0)
        {
            return;
        }

        

        if (!File.Exists(Application.persistentDataPath + "/_CharacterImage_" + ReqDelCode + ".png"))
        {  
            return;
        }

        File.Delete(Application.persistentDataPath + "/_CharacterImage_" + ReqDelCode + ".png");
        File.Delete(Application.persistentDataPath + "/_slot_" + ReqDelCode + "_data.shma");

        // Clearing the code makes a repeated press do nothing.
        ReqDelCode = 0;
        charachter.PutCharactersToDisplay();
        DeleteConfirmPanel.SetActive(false);

    }

  




    
}
