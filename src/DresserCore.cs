using UnityEngine;

/// <summary>
/// This is the Core Model for addressing clothes in Dress Up Scene
/// </summary>
public class DresserCore : MonoBehaviour

{
    [SerializeField]
    Transform DisplayLocation;

    [SerializeField]
    string TypeName;

    [SerializeField]
    GameObject[] GearItems;

    DressedItemInfo GearItemInstance;

    /// <summary>
    /// Function to put a single item on Display
    /// </summary>
    /// <param name="itemCode">This is the code of object to be placed on display</param>
    public void PutToDisplay(int itemCode)
    {
     
        GameObject obj = GetRespectiveObject(itemCode);

        if (obj == null)
        {
            GearItemInstance = null;
            return;
        }

        GearItemInstance = new DressedItemInfo();
        GearItemInstance.InstantiatedObject = obj;
        GearItemInstance.Code = itemCode;

    }

    /// <summary>
    /// To get the  gameobject to instantitate with specified code
    /// </summary>
    /// <param name="code">This is the code associated with the gameobject to return</param>
    /// <returns>A gameobject is returned which is mostly instantiated</returns>
    GameObject GetRespectiveObject(int code)
    {
        if (GearItemInstance == null || GearItemInstance.InstantiatedObject == null)
        {
            return Instantiate(GearItems[code], DisplayLocation);
        }
        
        Destroy(GearItemInstance.InstantiatedObject);
        if (GearItemInstance.Code == code)
        {
            return null;
        }
        
        return Instantiate(GearItems[code], DisplayLocation);
    }

    /// <summary>
    /// This is a getter function that can return the code of the selected item
    /// </summary>
    /// <returns>Will return Null if no item was selected otherwise will provide a respective int value in range depending on the Type</returns>
    public int? GetSelectedItemCode()
    {
        if (GearItemInstance == null)
        {
            return null;
        }

        return GearItemInstance.Code;
    }

    
}
