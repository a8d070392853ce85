/*
 * Fills five sprite slots from the saved character PNGs, with slot i taking file number i. A
 * missing file clears its slot.
 */
using System.IO;
using UnityEngine;


public class CharacterLoader : MonoBehaviour
{
    [SerializeField]
    SpriteRenderer[] CharacterSpawnPlace;


    public void Start()
    {
        PutCharactersToDisplay();
    }
    
    public void PutCharactersToDisplay()
    {

        
            // Index i - 1 sends file 1 to element 0, so CharacterSpawnPlace needs at least five
            // entries.
            for (int i = 1; i <= 5; i++)
            {
                if (File.Exists(Application.persistentDataPath + "/_CharacterImage_" + i + ".png"))
                {
                    CharacterSpawnPlace[i - 1].sprite = SpriteConverter.instance.LoadNewSprite(Application.persistentDataPath + "/_CharacterImage_" + i + ".png", 100.0f);
                }
                else
                {
                      CharacterSpawnPlace[i - 1].sprite = null;
                }
            }
        
        

    }

   
         

    public Sprite GetCharacterSprite(int code)
    {
        Debug.Log("herhher");
        return SpriteConverter.instance.LoadNewSprite(Application.persistentDataPath + "/_CharacterImage_" + code + ".png", 100.0f);
    }

   

   
    
}
