using UnityEngine;

/// <summary>
/// On the object tagged PlusPunt: the coins picked up in this race.
/// </summary>
[System.Serializable]
public class coinsCount : MonoBehaviour
{
	public int coins;
}
