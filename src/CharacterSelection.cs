/*
 * Shows one of ten characters at a time by activating only the current one, and keeps unlocked and
 * selected characters in PlayerPrefs. Unlocked indices are stored as a slash-separated string such
 * as "0/3/". Start and characterBought split that string into unlockedCharArray, which isUnLocked
 * scans. nextCharacter and backCharacter wrap current through 0 to 9 and set the select and unlock
 * buttons from that array and from the stored selection. Background switching cycles five sprites
 * with a static index.
 */
using UnityEngine;

public class CharacterSelection : MonoBehaviour {

	public GameObject[] characters;

	public GameObject unlockButton;

	public GameObject SelectButton;

	public GameObject nextButton;
	public GameObject backButton;
	public int current;

	private RectTransform rect;


	// some variable regarding token economy
	public string charsUnlockedEncryptedString;
	public string[] unlockedCharArray;

	public int stars;

	// <-------  backgrounds attributes  --------> 
	public Sprite[] Backgrounds;
	public GameObject Background;
	/// <summary>
	/// Static, so it is shared by every instance and survives scene loads; it stays within 0 to 4,
	/// so Backgrounds needs at least five sprites.
	/// </summary>
	private static int backgroundIndex = 0;

    // instance variable 

    public static CharacterSelection instance;
    void Awake()
    {
        stars = 1000;

        // solution for same toggle issue.
        // if the instance of this current object is missing
        if (instance == null)
        {
            //assign the current object as the instane
            instance = this;

            // make sure this object instance is not destroyed when loading new scene
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // this object has set as an instance already
            // find the instance and assign the object in the instance slot.
            instance = GameObject.Find("CharacterSelectionManager").GetComponent<CharacterSelection>();
        }
    }
	// Use this for initialization
	void Start () {

		// here we initialize the characters unlock slot
		if (!PlayerPrefs.HasKey ("userBoughtCharacters")) {
			// Seeding with "0/" makes character 0 owned on first run; the trailing slash leaves an
			// empty last element after splitting.
			PlayerPrefs.SetString ("userBoughtCharacters", "0/");
		}

		charsUnlockedEncryptedString = PlayerPrefs.GetString ("userBoughtCharacters");

		// For example, "0/3/" becomes {"0", "3", ""}.
		unlockedCharArray = charsUnlockedEncryptedString.Split('/'); //split the string into different array items.


		// here we select the most recent selected character
		if (!PlayerPrefs.HasKey ("characterSelected") || PlayerPrefs.GetInt("characterSelected")<0) {
			
			PlayerPrefs.SetInt ("characterSelected", 0);

		}
		current = PlayerPrefs.GetInt ("characterSelected");
			
		// Only the stored character is switched on here; the others keep whatever active state the
		// scene gave them.
		characters[current].SetActive (true);
	}
		
	// Update is called once per frame
	void Update () {
		
	}

	public void nextCharacter()
	{
		Debug.Log (current);

		// activate the back button regardless of the current index
		if (!backButton.activeSelf)
		{
			backButton.SetActive (true);
		}
			
		characters [current].SetActive (false);

	    current+=1;

		// Wraps 9 back to 0, so characters must hold at least ten entries.
		current = current % 10;
			
        characters [current].SetActive (true);

		// if the current character has been unlocked, then activate the select button, else the unlock button
		if (isUnLocked (current)) {
		
			SelectButton.SetActive (true);
			unlockButton.SetActive (false);

		} else {

			SelectButton.SetActive (false);
			unlockButton.SetActive (true);

		}

		// if the current character is the same as the one stored in the playerpref, then hide the select button since we currently have that character selected.
		if (current == PlayerPrefs.GetInt ("characterSelected")) {

			// Checked after the unlock test so that it overrides it for the stored selection.
			SelectButton.SetActive (false);
		}

	}

	public void backCharacter()
	{

		// activate the nex button regardless of the current index
		if (!nextButton.activeSelf)
		{
			nextButton.SetActive (true);
		}

		characters [current].SetActive (false);
		current -= 1;

		// if the current reaches less than 0, it will go back to the startt of the array
		if (current < 0) {
			
			// Mirrors the modulo wrap in nextCharacter, so stepping back from 0 lands on 9.
			current = 9;
		}


		characters [current].SetActive (true);

		// if the current character has been unlocked, then activate the select button, else the unlock button
		if (isUnLocked (current)) {

			SelectButton.SetActive (true);
			unlockButton.SetActive (false);

		} else {

			SelectButton.SetActive (false);
			unlockButton.SetActive (true);

		}
		// if the current character is the same as the one stored in the playerpref, then hide the select button since we currently have that character selected.
		if (current == PlayerPrefs.GetInt ("characterSelected")) {

			SelectButton.SetActive (false);
		}
			
	}


	// if current character has no string in the array, return that its locked.
	private bool isUnLocked(int num)
	{

		foreach (string item in unlockedCharArray) 
		{
			// Compares whole elements, so "1" never matches "10"; the empty trailing element never
			// matches because num.ToString() is never empty.
			if ((item.Equals (num.ToString ())) && item != string.Empty) 
			{
				return true;
			}
		}
		return false;
	}

	public void selectCharacter()
	{
		// The stored index later hides the select button when browsing returns to this character,
		// and Start shows it again on the next launch.
		PlayerPrefs.SetInt ("characterSelected", current);

		// once, we have the selected character, we want to hide it so we don't keep the character is currently selected
		SelectButton.SetActive (false);
	}

	public void unlockCharacter()
	{

		// A character that is already owned only has its buttons swapped, and no stars are
		// charged.
		if (isUnLocked (current)) {
		
			// hide button, show select button;
			SelectButton.SetActive (true);
			unlockButton.SetActive (false);
		} else if (stars >= 250) {

			// A balance of exactly 250 can buy; stars are not written to PlayerPrefs.
			stars -= 250;

			 characterBought (current);
		} else

			{
			
		}
	}

		// when the character has been bought
		public void characterBought(int charNum)
		{
			// Appends the index and a slash, so buying 3 turns "0/" into "0/3/"; unlockCharacter
			// only calls this for locked characters, which avoids duplicates.
			PlayerPrefs.SetString ("userBoughtCharacters", PlayerPrefs.GetString ("userBoughtCharacters") + charNum + "/");

			charsUnlockedEncryptedString = PlayerPrefs.GetString ("userBoughtCharacters");
			// Re-splitting right away lets isUnLocked see the purchase without a reload.
			unlockedCharArray = charsUnlockedEncryptedString.Split('/'); //split the string into different array texts.

			SelectButton.SetActive (true);
			unlockButton.SetActive (false);
		}


	// <------------ BACKGROUND SWITCH  ------------>
	public void NextBackground()
	{
		backgroundIndex++;

		// Wrapping after 4 cycles the five backgrounds, for example 4 → 0.
		if (backgroundIndex > 4) {

			backgroundIndex = 0;

		}
			
		
		Background.GetComponent<SpriteRenderer>().sprite = Backgrounds [backgroundIndex];
	}

	public void PreviousBackground()
	{
		backgroundIndex--;

		if (backgroundIndex < 0)
		{
			backgroundIndex = 4;
		}
		Background.GetComponent<SpriteRenderer> ().sprite = Backgrounds [backgroundIndex];

	}

}
