/*
 * Names the data bank and game state files that are read and written at runtime.
 */
using UnityEngine;

public class GameConstants {

	
	//STRING CONSTANTS
	public const string DATA_BANK_FILE_NAME = "DataBank.txt";
	public const string GAME_STATE_FILE_NAME = "GameState.txt";


}
