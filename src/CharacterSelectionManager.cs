/*
 * Keeps a carousel index over five environment records and shows the current entry's character
 * sprite, background sprite and price when Next or Back is pressed. On Select it switches on the
 * matching scene object. Start writes zero defaults into PlayerPrefs for keys that are missing.
 * NextEnviornment and BackEnviornment wrap the index between 0 and 4 and copy it into the static
 * currentpoint, which SelectEnviornment reads, so a selection follows the last navigation step.
 * Each Select call also spawns four asteroid prefabs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// One selectable environment. EnviornmentId (1 to 5) chooses which scene object SelectEnviornment
/// activates, IsUnlocked gates that activation, and a price of 0 is shown as Free.
/// </summary>
[System.Serializable]


    public class Enviornments {
        public int EnviornmentId;
        public Sprite Background;
        public Sprite Character;
        public bool IsUnlocked;
        public int price;
    }
    public class CharacterSelectionManager : MonoBehaviour {
        /// <summary>
        /// The navigation methods index this from 0 to 4, so it needs at least five entries.
        /// </summary>
        public Enviornments[] env;
        public Economy economy;
        public Image UICharacterImage, UIBackgroundImage;
        public Image RetryUICharacterImage, RetryUIBackgroundImage;
        public Button Next, Back, Select, Unlock;
        public Text Price;
        /// <summary>
        /// After a successful selection only one of these objects is left active.
        /// </summary>
        public GameObject Enviornment1, Enviornment2, Enviornment3, Enviornment4, Enviornment5;
        /// <summary>
        /// Static, so all instances share it and SelectEnviornment can read the value the
        /// navigation methods last wrote; like envIndex it starts at 0.
        /// </summary>
        public static int currentpoint;
        /// <summary>
        /// Static, so the carousel position survives this component being recreated.
        /// </summary>
        static int envIndex = 0;
        /// <summary>
        /// Paired by index with AsteroidPrefabs; SelectEnviornment uses indices 0 to 3, so both
        /// arrays need at least four entries.
        /// </summary>
        public Vector3[] AsteroidPos;
        public GameObject[] AsteroidPrefabs;
        // Use this for initialization
        public void Start () {
            // Defaults are written only when the key is missing, so saved values survive restarts.
            if (!PlayerPrefs.HasKey("coins")) {
                PlayerPrefs.SetInt("coins", 0);
            }
            // E1Unlocked stands for all five flags: if it exists, the other four are left as they
            // are.
            if (!PlayerPrefs.HasKey("E1Unlocked")) {
                PlayerPrefs.SetInt("E1Unlocked", 0);
                PlayerPrefs.SetInt("E2Unlocked", 0);
                PlayerPrefs.SetInt("E3Unlocked", 0);
                PlayerPrefs.SetInt("E4Unlocked", 0);
                PlayerPrefs.SetInt("E5Unlocked", 0);
            }


        }

        public void NextEnviornment() {
        if (envIndex < 5) {
            // Steps forward and wraps, so from index 4 the value becomes 5 and is reset to 0.
            envIndex++;
            if (envIndex > 4) {
                envIndex = 0;
            }
            UICharacterImage.GetComponent<Image>().sprite = env[envIndex].Character;
            UIBackgroundImage.GetComponent<Image>().sprite = env[envIndex].Background;

            // A price of 0 is shown as Free; any other value is shown as its number, e.g. 250
            // shows as 250.
            if (env[envIndex].price != 0) {
                Price.text = env[envIndex].price.ToString();
            } else {
                Price.text = "Free";
            }
            currentpoint = envIndex;
            Debug.Log("Current point next" + currentpoint);
        }
    }

        public void BackEnviornment() {

        if (envIndex >= 0) {
            // Steps back and wraps, so from index 0 the value becomes -1 and is reset to 4.
            --envIndex;
            if (envIndex < 0) {
                envIndex = 4;
            }
            UICharacterImage.GetComponent<Image>().sprite = env[envIndex].Character;
            UIBackgroundImage.GetComponent<Image>().sprite = env[envIndex].Background;
            if (env[envIndex].price != 0) {
                Price.text = env[envIndex].price.ToString();
            } else {
                Price.text = "Free";
            }
            currentpoint = envIndex;
            Debug.Log("Current point back" + currentpoint);
        }
    }

        public void SelectEnviornment() {
            // Runs before any bounds or unlock check, so four asteroids appear on every call, even
            // for a locked entry.
            for (int t = 0; t <= 3; t++) {
                Instantiate(AsteroidPrefabs[t], AsteroidPos[t], Quaternion.identity);
            }
            // An out-of-range currentpoint skips activation without any message.
            if ((currentpoint > -1) && (currentpoint < 5)) {
                Debug.Log(env[currentpoint]);
                if (env[currentpoint].IsUnlocked) {
                    // Each branch turns one object on and the other four off; an id outside 1 to 5
                    // leaves every object as it was.
                    if (env[currentpoint].EnviornmentId == 1) {
                        Enviornment1.SetActive(true);
                        Enviornment2.SetActive(false);
                        Enviornment3.SetActive(false);
                        Enviornment4.SetActive(false);
                        Enviornment5.SetActive(false);
                    }
                    if (env[currentpoint].EnviornmentId == 2) {
                        Enviornment2.SetActive(true);
                        Enviornment1.SetActive(false);
                        Enviornment3.SetActive(false);
                        Enviornment4.SetActive(false);
                        Enviornment5.SetActive(false);
                    }
                    if (env[currentpoint].EnviornmentId == 3) {
                        Enviornment2.SetActive(false);
                        Enviornment1.SetActive(false);
                        Enviornment3.SetActive(true);
                        Enviornment4.SetActive(false);
                        Enviornment5.SetActive(false);
                    }
                    if (env[currentpoint].EnviornmentId == 4) {
                        Enviornment1.SetActive(false);
                        Enviornment2.SetActive(false);
                        Enviornment3.SetActive(false);
                        Enviornment4.SetActive(true);
                        Enviornment5.SetActive(false);
                    }
                    if (env[currentpoint].EnviornmentId == 5) {
                        Enviornment1.SetActive(false);
                        Enviornment2.SetActive(false);
                        Enviornment3.SetActive(false);
                        Enviornment4.SetActive(false);
                        Enviornment5.SetActive(true);
                    }
                }
            }
        
    }

        public void ResetEnviornments() {
        // Hides all five but keeps currentpoint and envIndex, so the next Select brings back the
        // last chosen entry.
        Enviornment1.SetActive(false);
        Enviornment2.SetActive(false);
        Enviornment3.SetActive(false);
        Enviornment4.SetActive(false);
        Enviornment5.SetActive(false);
    }

    public void checkDisabledEnviornments() {
        GameObject DisabledEnv = GameObject.FindWithTag("EV");
        // If no object tagged EV is found, or the one found is inactive in the hierarchy, the
        // first environment is switched on and the others are not touched.
        if (DisabledEnv == null || !GameObject.FindWithTag("EV").activeInHierarchy) {
            Enviornment1.SetActive(true);
        }
    }

}
