using UnityEngine;

/// <summary>
/// On the object tagged storeCam: whether the store was opened as a pop-up.
/// </summary>
[System.Serializable]
public class storeUnlimited : MonoBehaviour
{
	public bool openAsPopUp;
}
