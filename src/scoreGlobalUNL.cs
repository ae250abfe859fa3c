using UnityEngine;

/// <summary>
/// The player's saved state, on the object tagged ScoreGlobalUNL. Every int field is saved
/// through PlayerPrefs under its own name; dieWin is the in-race flag and is not saved.
/// </summary>
[System.Serializable]
public class scoreGlobalUNL : MonoBehaviour
{
	public int totalCoins;
	public int selectedCharacter = 1;
	public int selectedCustom = 1;
	public int mundoToLoad = 1;
	public int maxDistance01;
	public int maxDistance02;
	public int maxDistance03;
	public int numRuns;
	public int numRaces;
	public int doubleCoin;
	public int isInApp;
	public int packPremium;
	public int packPower;
	public int packStarter;
	public int character02;
	public int character03;
	public int character04;
	public int character05;
	public int bike02;
	public int bike03;
	public int bike04;
	public int bike05;
	public int bike06;
	public int custom02;
	public int numBoost01PU;
	public int numBoost02PU;
	public int numextraLifePU;
	public bool dieWin;

	/// <summary>
	/// Reads the saved values back; a key never saved keeps its default.
	/// </summary>
	public virtual void Awake()
	{
		foreach (var field in GetType().GetFields())
			if (field.FieldType == typeof(int))
				field.SetValue(this, PlayerPrefs.GetInt(field.Name, (int)field.GetValue(this)));
	}

	public virtual void writeToDisk()
	{
		foreach (var field in GetType().GetFields())
			if (field.FieldType == typeof(int))
				PlayerPrefs.SetInt(field.Name, (int)field.GetValue(this));
		PlayerPrefs.Save();
	}
}
