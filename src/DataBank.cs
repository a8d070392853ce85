/*
 * Holds parsed level records, keyed by level ID text, and the coin amounts for upgrades.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataBank  {

	public Dictionary<string, levelSelect> levelInfo;
	public List<int> _updateInfo;

}
