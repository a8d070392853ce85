using System;
using UnityEngine;

public class DressedItemInfo     //This class is used to contain information about all the dressed items.
{
   public GameObject InstantiatedObject;
   public int? Code;
}

[System.Serializable]
public class SuperHeroDetail     //This class is used to contain information about every item of a character that is to be saved.
{
    public int CharacterType;
    public string CharacterName;
    public int? HeadGearCode;
    public int? HairCode;
    public int? CapeCode;
    public int? FaceCode;
    public int? ChestCode;
    public int? ShirtCode;
    public int? GloveCode;
    public int? BeltCode;
    public int? PantCode;
    public int? BootCode;
    public int? SkinCode;
}

[System.Serializable]
public class GameSettings     
{
    public int Coins;
    public bool Ads;
}

public static class PrefKeys
{
    public static string SlotsPref = "Player_Slots_Counter";
}
