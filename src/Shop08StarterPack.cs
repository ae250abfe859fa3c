/*
 * Drives the shop entry for store product 8. It reads the ownership flag packStarter from the
 * object tagged ScoreGlobalUNL and shows either the buy object or the owned object. A click asks
 * StoreManager.purchase(8) to run the store flow. The window's shouldActive value works as a lock:
 * it is 0 while a purchase runs, so repeated clicks return early and updateState waits.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Shop08StarterPack : GenericTier
{
	private scoreGlobalUNL globalScoreUNL;

	public override void Start()
	{
		isGlobalMode = false;
		var go = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(go){
			isGlobalMode = true;
			globalScoreUNL = (scoreGlobalUNL)go.GetComponent(typeof(scoreGlobalUNL));
			StartCoroutine(updateState());
		}
	}

	public override void customInit()
	{
		// Re-running Start repeats the tag lookup and starts a second updateState coroutine.
		Start();
	}

	public override IEnumerator  doClick()
	{
		// A packStarter value of 2 means the pack is owned, so no purchase starts.
		if(globalScoreUNL.packStarter == 2) yield break;
		((AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource))).Play();
		Debug.Log("Free Coins");
		if(guiscroll.shouldActive == 0)  yield break;
		guiscroll.shouldActive = 0;
		if(storeM) {
			yield return storeM.StartCoroutine(storeM.purchase(8));
		}
		guiscroll.shouldActive = 1;
		yield break;	
	}

	public override IEnumerator  updateState()
	{
		yield return null;
		yield return null;
		
		
		mTitle.text = GameGlobal.GetInstance().translate.traducir("STARTER PACK\nThe perfect pack for\nbeginners! Gives you 2,000\ncoins, Alec, Louise,\nthe Wooden Bike, 2\nRockets, 2 Mega Rockets,\n2 Extra Lives and the\nIndian Suit");
		
		// Waits until any running purchase releases the window lock before choosing which object
		// to show.
		while(guiscroll.shouldActive == 0)
		{
			yield return null;
		}
		
		if(storeM.avalible08)
		{
		if(globalScoreUNL.packStarter == 2)
		{
			
			buyObject.SetActiveRecursively(false);
			haveObject.SetActiveRecursively(true);
			price.text = "";
			
		}
		else
		{
			buyObject.SetActiveRecursively(true);
			haveObject.SetActiveRecursively(false);
			
		}
		}


	}

	public override void Update()
	{
		// Runs every frame, so the display switches as soon as StoreManager sets packStarter to 2.
		if(globalScoreUNL.packStarter == 2)
		{
			
			buyObject.SetActiveRecursively(false);
			haveObject.SetActiveRecursively(true);
			price.text = "";
		}
		else
		{
			if(storeM.avalible08)	buyObject.SetActiveRecursively(true);
			haveObject.SetActiveRecursively(false);
			
		}
		


	}

	private bool isGlobalMode;

	public Window guiscroll;

	public StoreManager storeM;

	public GameObject buyObject;

	public GameObject haveObject;

	public TextMesh price;

	public TextMesh mTitle;
}
