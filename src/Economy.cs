/*
 * Keeps a coin total in PlayerPrefs under "coins": setcoins adds one, setnewcoins overwrites it,
 * and getcoins reads it, which gives 0 when the key was never set.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.UI;
using UnityEngine;

// serializible allows data to be instantiated through editor.
[Serializable]
public class Economy {

    /*coins*/
     public void setcoins() {

         int coins = PlayerPrefs.GetInt("coins");

         coins++;

         PlayerPrefs.SetInt("coins", coins);
     }

     public void setnewcoins(int coins) {

         PlayerPrefs.SetInt("coins", coins);

     }

     public int getcoins() {

         return PlayerPrefs.GetInt("coins");

     }

}
