using System.Collections;
using UnityEngine;

/// <summary>
/// Holds the shown character's Animation.
/// </summary>
[System.Serializable]
public class AnimationFoxUnl : MonoBehaviour
{
	public Animation nicoAnim;

	public virtual IEnumerator stopMainLoopAnims()
	{
		nicoAnim.Stop();
		yield break;
	}
}
