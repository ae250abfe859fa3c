/*
 * On its first start, plays galeria2 once and cross-fades into looping galeria1 once galeria2
 * reaches 90 percent. On each later enable, picks galeria3 or galeria2 with equal odds and
 * cross-fades into galeria1 once that clip reaches 80 percent.
 */
using UnityEngine;

[System.Serializable]
public class nicoAnim : MonoBehaviour
{
	public Animation mAnim;
	private bool isStarted;

	public virtual System.Collections.IEnumerator Start()
	{
		mAnim.wrapMode = WrapMode.Loop;
		mAnim["galeria1"].wrapMode = WrapMode.Loop;
		// ClampForever holds the clip on its last frame instead of stopping it.
		mAnim["galeria3"].wrapMode = WrapMode.ClampForever;
		mAnim["galeria2"].wrapMode = WrapMode.ClampForever;
		mAnim.Play("galeria2");
		isStarted = true;
		while (mAnim["galeria2"].normalizedTime < 0.9f)
			yield return null;
		mAnim.CrossFade("galeria1", 0.1f);
	}

	public virtual void OnEnable()
	{
		// Unity runs OnEnable before Start, so on the first enable the flag is false and the intro
		// is left to Start.
		if (!isStarted)
			return;
		// Random.value lies between 0 and 1, so a value of 0.5 or less plays galeria3 through
		// play2.
		if (UnityEngine.Random.value <= 0.5f)
			StartCoroutine_Auto(play2());
		else
			StartCoroutine_Auto(play1());
	}

	public virtual System.Collections.IEnumerator play1()
	{
		mAnim.Play("galeria2");
		while (mAnim["galeria2"].normalizedTime < 0.8f)
			yield return null;
		mAnim.CrossFade("galeria1", 0.2f);
	}

	public virtual System.Collections.IEnumerator play2()
	{
		mAnim.Play("galeria3");
		while (mAnim["galeria3"].normalizedTime < 0.8f)
			yield return null;
		mAnim.CrossFade("galeria1", 0.2f);
	}

	public virtual void Main()
	{
	}
}
