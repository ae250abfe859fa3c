using UnityEngine;

[System.Serializable]
public class pauseMenuUNL : MonoBehaviour
{
	/// <summary>
	/// Hides the pause menu.
	/// </summary>
	public virtual void desActivatePause()
	{
		gameObject.SetActiveRecursively(false);
	}
}
