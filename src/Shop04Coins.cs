/*
 * Shop entry that, on click, plays the click sound and awaits the store's purchase coroutine with
 * argument 4. It also shows a translated title, which is set only when Start finds an object
 * tagged ScoreGlobalUNL and launches updateState; customInit reaches the same path by rerunning
 * Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Shop04Coins : GenericTier
{
	private scoreGlobalUNL globalScoreUNL;

	private bool isGlobalMode;

	public Window guiscroll;

	public StoreManager storeM;

	public TextMesh mTitle;

	public override void Start()
	{
		isGlobalMode = false;
		GameObject go = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if (go)
		{
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)go.GetComponent(typeof(scoreGlobalUNL));
			StartCoroutine_Auto(updateState());
		}
	}

	public override void customInit()
	{
		Start();
	}

	public override IEnumerator doClick()
	{
		((AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play();
		Debug.Log("Free Coins");
		if (guiscroll.shouldActive != 0)
		{
			guiscroll.shouldActive = 0;
			if (storeM)
			{
				yield return storeM.StartCoroutine_Auto(storeM.purchase(4));
			}
			guiscroll.shouldActive = 1;
		}
	}

	public override IEnumerator updateState()
	{
		// Waits two frames before writing the title. The loop after it only holds the coroutine
		// open until the window's shouldActive flag becomes nonzero.
		yield return null;
		yield return null;
		mTitle.text = GameGlobal.GetInstance().translate.traducir("100000 COINS");
		while (guiscroll.shouldActive == 0)
		{
			yield return null;
		}
	}
}
