/*
 * Shows one of five character models, chosen by the selectedCharacter value on the object tagged
 * ScoreGlobalUNL, or the first model when no such object exists. Start caches that score
 * component, sets isStarted and runs the setup that OnBecameVisible also runs each time the object
 * becomes visible, unless the menu reports play mode. Setup gives the chosen model's Animation to
 * mAnim and its mesh renderer to the FoxCollider's FoxChocaCon, then calls setCharacter. It then
 * starts stopMainLoopAnims on mAnim, and after 0.2 seconds plays plano1_1's animation.
 */
using UnityEngine;

[System.Serializable]
public class inGame_selectChar : MonoBehaviour
{
	public GameObject char01;
	public GameObject char02;
	public GameObject char03;
	public GameObject char04;
	public GameObject char05;
	public AnimationFoxUnl mAnim;
	public GameObject plano1_1;
	private scoreGlobalUNL globalScoreUNL;
	/// <summary>
	/// Expected range is 1 to 5. Any other value matches no branch, so no model or renderer
	/// changes, but setCharacter and both coroutines still run.
	/// </summary>
	private int numChar = 1;
	private int lastChar = 1;
	/// <summary>
	/// Unity can call OnBecameVisible before Start, and this flag makes such early calls return
	/// until Start has cached globalScoreUNL.
	/// </summary>
	private bool isStarted;
	private FoxChocaCon mFoxChoca;

	public virtual void Start()
	{
		GameObject go = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (go)
		{
			globalScoreUNL = (scoreGlobalUNL)go.GetComponent(typeof(scoreGlobalUNL));
			numChar = globalScoreUNL.selectedCharacter;
		}
		else
			numChar = 1;
		isStarted = true;
		OnBecameVisible();
	}

	public virtual void OnBecameVisible()
	{
		if (!isStarted)
			return;
		// Setup is skipped entirely while MenuGUI.inPlayMode is true.
		if (((MenuGUI)GameObject.FindGameObjectWithTag("GUI_menu").GetComponent(typeof(MenuGUI))).inPlayMode)
			return;
		// The selection is read again on every call, so a value changed since Start is picked up.
		if (globalScoreUNL)
			numChar = globalScoreUNL.selectedCharacter;
		else
			numChar = 1;
		mFoxChoca = (FoxChocaCon)GameObject.FindGameObjectWithTag("FoxCollider").GetComponent(typeof(FoxChocaCon));
		// Each branch takes the chosen model's Animation, activates that model and deactivates the
		// other four. For example, selectedCharacter 3 activates char03 and hands its CATRigHub001
		// child's renderer to malla02.
		if (numChar == 1)
		{
			mAnim.nicoAnim = (Animation)char01.GetComponent(typeof(Animation));
			char01.SetActiveRecursively(true);
			char02.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			lastChar = 1;
			// The child names differ per model: NICO for char01, RUFUS001 for char02, and
			// CATRigHub001 for char03 to char05.
			mFoxChoca.malla02 = (Renderer)char01.transform.Find("NICO").GetComponent(typeof(Renderer));
		}
		if (numChar == 2)
		{
			mAnim.nicoAnim = (Animation)char02.GetComponent(typeof(Animation));
			char02.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			lastChar = 2;
			mFoxChoca.malla02 = (Renderer)char02.transform.Find("RUFUS001").GetComponent(typeof(Renderer));
		}
		if (numChar == 3)
		{
			mAnim.nicoAnim = (Animation)char03.GetComponent(typeof(Animation));
			char03.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char02.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			lastChar = 3;
			mFoxChoca.malla02 = (Renderer)char03.transform.Find("CATRigHub001").GetComponent(typeof(Renderer));
		}
		if (numChar == 4)
		{
			mAnim.nicoAnim = (Animation)char04.GetComponent(typeof(Animation));
			char04.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char02.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char05.SetActiveRecursively(false);
			lastChar = 4;
			mFoxChoca.malla02 = (Renderer)char04.transform.Find("CATRigHub001").GetComponent(typeof(Renderer));
		}
		if (numChar == 5)
		{
			mAnim.nicoAnim = (Animation)char05.GetComponent(typeof(Animation));
			char05.SetActiveRecursively(true);
			char01.SetActiveRecursively(false);
			char02.SetActiveRecursively(false);
			char03.SetActiveRecursively(false);
			char04.SetActiveRecursively(false);
			lastChar = 5;
			mFoxChoca.malla02 = (Renderer)char05.transform.Find("CATRigHub001").GetComponent(typeof(Renderer));
		}
		// Runs after malla02 is assigned, so setCharacter sees the renderer of the model just
		// chosen.
		mFoxChoca.setCharacter();
		mAnim.StartCoroutine_Auto(mAnim.stopMainLoopAnims());
		StartCoroutine_Auto(waitAndPlayPlano1_1());
	}

	public virtual System.Collections.IEnumerator waitAndPlayPlano1_1()
	{
		yield return new WaitForSeconds(0.2f);
		((Animation)plano1_1.GetComponent(typeof(Animation))).Play();
	}

	public virtual void Main()
	{
	}
}
