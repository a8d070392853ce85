/*
 * Holds the player's saved progress as it is read from and written to the game state file.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameStates {

	public int updateLevel;
	public int gameLevel;
	public int totalCoinsCollected;
	public List<bool> _bossInfo;
	public int ultimateKillsRemaining;
	public bool AllLevelCompleted;

}
