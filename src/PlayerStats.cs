/*
 * Holds player progress and settings in one object kept across scene loads. The first instance
 * becomes the static instance and is marked DontDestroyOnLoad, and later copies destroy
 * themselves. Only highestLevelBeaten is written to disk, as invariant-culture text in
 * playerInfo.dat under the persistent data path. Keys, health and sound flags live in memory only.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

[System.Serializable]
class PlayerData {
    public int highestLevelBeaten;
}

public class PlayerStats : MonoBehaviour {
	public static PlayerStats instance;
	public int highestLevelBeaten;
	public string lastDoorUsed;
	public int firstLevel = 3;
	public float health = 1.0f;
	public Dictionary<string, bool> keys = new Dictionary<string, bool>();
	public bool musicOn = true;
	public bool soundFxOn = true;

	void Awake() {
		if(instance == null) {
			instance = this;
			DontDestroyOnLoad(gameObject);
			load();
		}
		else if(this != instance) {
			Destroy(gameObject);
		}
	}
	
	public static PlayerStats getInstance() {
		return instance;
	}

	/// <summary>
	/// Marks a key or switch id as held; repeated calls leave it true.
	/// </summary>
	public void AddKey(string keyName) {
		if (keys.ContainsKey(keyName)) {
			keys[keyName] = true;
		} else {
			keys.Add(keyName, true);
		}
	}

	/// <summary>
	/// Unknown names report false rather than throwing.
	/// </summary>
	public bool hasKey(string keyName) {
		bool hasIt = false;
		if (keys.ContainsKey(keyName)) {
			hasIt = keys[keyName];
		}
		return hasIt;
	}
	
	public void save() {
		PlayerData data = new PlayerData();
		data.highestLevelBeaten = PlayerStats.instance.highestLevelBeaten;
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "playerInfo.dat"), data.highestLevelBeaten.ToString(CultureInfo.InvariantCulture));
	}
	
	public void load() {
		int savedLevel;
		// A missing or unparsable file falls back to firstLevel - 1. With the default of 3, a
		// fresh player starts with 2 as the highest level beaten.
		if(File.Exists(Path.Combine(Application.persistentDataPath, "playerInfo.dat"))
			&& int.TryParse(File.ReadAllText(Path.Combine(Application.persistentDataPath, "playerInfo.dat")).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out savedLevel)) {
			PlayerStats.instance.highestLevelBeaten = savedLevel;
		} else {
			PlayerStats.instance.highestLevelBeaten = PlayerStats.instance.firstLevel - 1;
		}
	}
}
