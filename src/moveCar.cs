using UnityEngine;

[System.Serializable]
public class moveCar : MonoBehaviour
{
	private Vector3 initPosition;
	public float speed = 10;

	/// <summary>
	/// Moves left along local x without end until stopped. At mSpeed 10 and 60 fps, that is about
	/// 0.17 per frame.
	/// </summary>
	public virtual System.Collections.IEnumerator mUpdate(float mSpeed)
	{
		while (true)
		{
			Vector3 position = transform.localPosition;
			position.x -= mSpeed * Time.deltaTime;
			transform.localPosition = position;
			yield return null;
		}
	}

	public virtual void mStart()
	{
		transform.localPosition = new Vector3(15, 0.2f, 5);
	}

	/// <summary>
	/// Every enable puts the object back at its start position (15, 0.2, 5) and sets it moving.
	/// </summary>
	public virtual void OnEnable()
	{
		mStart();
		StartCoroutine_Auto(mUpdate(speed));
	}

	public virtual void Main()
	{
	}
}
