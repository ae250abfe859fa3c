/*
 * Turns this object toward target every frame, in edit mode as well as play mode.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class lookAtCameraEditor : MonoBehaviour
{
	public Transform target;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (target)
			transform.LookAt(target);
	}

	public virtual void Main()
	{
	}
}
