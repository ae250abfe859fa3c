using System.Collections;
using UnityEngine;

/// <summary>
/// A tier of the shop's list. The Window starts doClick when the tier is tapped.
/// </summary>
[System.Serializable]
public abstract class GenericTier : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void customInit()
	{
	}

	public virtual void Update()
	{
	}

	public abstract IEnumerator doClick();

	public abstract IEnumerator updateState();
}
