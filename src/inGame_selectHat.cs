/*
 * Shows one of four custom accessories, chosen by selectedCustom on the object tagged
 * ScoreGlobalUNL, or the first when no such object exists. The chosen accessory is activated and
 * the others are deactivated. mRender gets the matching material, and the accessory's renderer
 * becomes malla03 on the FoxCollider's FoxChocaCon before setCharacter is called. Start and every
 * OnBecameVisible run this through the setUpHat coroutine.
 */
using UnityEngine;

[System.Serializable]
public class inGame_selectHat : MonoBehaviour
{
	public GameObject parentPJ;
	public GameObject custom01;
	public GameObject custom02;
	public GameObject custom03;
	public GameObject custom04;
	public Renderer mRender;
	public Material mMaterial01;
	public Material mMaterial02;
	public Material mMaterial03;
	public Material mMaterial04;
	private scoreGlobalUNL globalScoreUNL;
	/// <summary>
	/// Expected range is 1 to 4. Other values change nothing, but setCharacter is still called.
	/// </summary>
	private int numCustom = 1;
	private bool isStarted;
	private FoxChocaCon mFoxChoca;

	public virtual void Start()
	{
		GameObject go = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (go)
		{
			globalScoreUNL = (scoreGlobalUNL)go.GetComponent(typeof(scoreGlobalUNL));
			numCustom = globalScoreUNL.selectedCustom;
		}
		else
			numCustom = 1;
		isStarted = true;
		OnBecameVisible();
	}

	public virtual void OnBecameVisible()
	{
		// Unlike the character selector, the guards are applied inside the coroutine after a
		// delay, so every visibility starts a new coroutine.
		StartCoroutine_Auto(setUpHat());
	}

	public virtual System.Collections.IEnumerator setUpHat()
	{
		yield return new WaitForSeconds(0.1f);
		// Checked only after the 0.1 second wait, so an early visibility call ends here if Start
		// has not yet run.
		if (!isStarted)
			yield break;
		if (((MenuGUI)GameObject.FindGameObjectWithTag("GUI_menu").GetComponent(typeof(MenuGUI))).inPlayMode)
			yield break;
		// The parentPJ check runs two frames after the menu check and sees its active state at
		// that point; if it is inactive, nothing is set up.
		yield return null;
		yield return null;
		if (!parentPJ.active)
			yield break;
		mFoxChoca = (FoxChocaCon)GameObject.FindGameObjectWithTag("FoxCollider").GetComponent(typeof(FoxChocaCon));
		// Re-read after the waits so the newest selection is used.
		if (globalScoreUNL)
			numCustom = globalScoreUNL.selectedCustom;
		else
			numCustom = 1;
		if (numCustom == 1)
		{
			custom01.SetActiveRecursively(true);
			custom02.SetActiveRecursively(false);
			custom03.SetActiveRecursively(false);
			custom04.SetActiveRecursively(false);
			// sharedMaterial swaps the material asset itself rather than an instance of it.
			mRender.sharedMaterial = mMaterial01;
			mFoxChoca.malla03 = (Renderer)custom01.GetComponent(typeof(Renderer));
		}
		if (numCustom == 2)
		{
			custom02.SetActiveRecursively(true);
			custom01.SetActiveRecursively(false);
			custom03.SetActiveRecursively(false);
			custom04.SetActiveRecursively(false);
			mRender.sharedMaterial = mMaterial02;
			mFoxChoca.malla03 = (Renderer)custom02.GetComponent(typeof(Renderer));
		}
		if (numCustom == 3)
		{
			custom03.SetActiveRecursively(true);
			custom01.SetActiveRecursively(false);
			custom02.SetActiveRecursively(false);
			custom04.SetActiveRecursively(false);
			mRender.sharedMaterial = mMaterial03;
			mFoxChoca.malla03 = (Renderer)custom03.GetComponent(typeof(Renderer));
		}
		if (numCustom == 4)
		{
			custom04.SetActiveRecursively(true);
			custom01.SetActiveRecursively(false);
			custom02.SetActiveRecursively(false);
			custom03.SetActiveRecursively(false);
			mRender.sharedMaterial = mMaterial04;
			mFoxChoca.malla03 = (Renderer)custom04.GetComponent(typeof(Renderer));
		}
		mFoxChoca.setCharacter();
	}

	public virtual void Main()
	{
	}
}
