using UnityEngine;

/// <summary>
/// On the object tagged GUI_menu.
/// </summary>
[System.Serializable]
public class MenuGUI : MonoBehaviour
{
	public bool inPlayMode;

	/// <summary>
	/// true starts a new race, false goes back to the menu.
	/// </summary>
	public virtual void resetScene(bool play)
	{
		inPlayMode = play;
		Debug.Log(play ? "resetScene: new race" : "resetScene: menu");
	}
}
