using UnityEngine;

/// <summary>
/// On the object tagged FoxCollider: the shown character's body (malla02) and hat (malla03).
/// </summary>
[System.Serializable]
public class FoxChocaCon : MonoBehaviour
{
	public Renderer malla02;
	public Renderer malla03;

	public virtual void setCharacter()
	{
		if (malla02)
			malla02.enabled = true;
		if (malla03)
			malla03.enabled = true;
	}
}
