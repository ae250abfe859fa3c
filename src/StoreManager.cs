/*
 * Wraps Google Play in-app billing for eight products whose ids end in 01 to 08. OnEnable resets
 * the price labels, availability flags and buy buttons, subscribes to the GoogleIABManager events
 * and queries the inventory; the inventory callback then fills in prices and enables buttons.
 * purchase runs as a coroutine that marks a transaction, starts the store purchase and polls every
 * frame until a callback clears waiting. Purchase callbacks credit the player's saved data on the
 * scoreGlobalUNL object: products 1 to 4 are consumed so they can be bought again, and 5 to 8 are
 * granted once behind a flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class StoreManager : MonoBehaviour
{
	/// <summary>
	/// purchase returns at once while this is above 0, so only one store purchase runs at a time.
	/// </summary>
	public int transactionIsRunning;

	/// <summary>
	/// Set true while a store request is pending; the failure callbacks, and success callbacks that
	/// find the score object, set it false, which ends the loop in purchase.
	/// </summary>
	public bool waiting;

	public virtual IEnumerator  restorePurchases()
	{
		yield return null;
		yield break;
	}

	public virtual IEnumerator  purchase(int numProduct)
	{
		string mProduct = null;
		// The number is appended after a fixed 0, so 8 gives com.melvifen.rider08, the last id in
		// the queried list.
		mProduct = "com.melvifen.rider0"+numProduct;
		if(transactionIsRunning > 0) yield break;
		transactionIsRunning = 1;
		
		// The loading object stays visible until a callback clears waiting; after that the loop
		// exits, hides it and resets the transaction state.
		this.loading.SetActiveRecursively(true);
		waiting = true;
		GoogleIAB.purchaseProduct(mProduct);
		while(waiting)
		{
			yield return null;
		}
		this.loading.SetActiveRecursively(false);
		waiting = false;
		transactionIsRunning = 0;
		
		yield return null;
	}

	public virtual void  OnEnable()
	{
		waiting = true;
		Tier1.text = "";
		Tier2.text = "";
		Tier3.text = "";
		Tier4.text = "";
		Tier5.text = "";
		Tier6.text = "";
		Tier7.text = "";
		Tier8.text = "";
		avalible01 = false;
		avalible02 = false;
		avalible03 = false;
		avalible04 = false;
		avalible05 = false;
		avalible06 = false;
		avalible07 = false;
		avalible08 = false;
		
		p01purchased = false;
		p02purchased = false;
		p03purchased = false;
		p04purchased = false;
		// Started before the query so that, 0.1 seconds later, any buy button whose product has
		// not yet been reported is hidden; a later inventory result re-activates it.
		StartCoroutine(waitAndDisable());
		buyB1.enabled = false;
		buyB2.enabled = false;
		buyB3.enabled = false;
		buyB4.enabled = false;
		buyB5.enabled = false;
		buyB6.enabled = false;
		buyB7.enabled = false;
		buyB8.enabled = false;
		
		// Handlers are added on every enable and removed in OnDisable; without that pairing a
		// re-enabled manager would receive each event more than once.
		GoogleIABManager.queryInventorySucceededEvent += new Action<List<GooglePurchase>, List<GoogleSkuInfo>>(this.queryInventorySucceededEvent);
		GoogleIABManager.queryInventoryFailedEvent += new Action<string>(this.queryInventoryFailedEvent);
		GoogleIABManager.purchaseSucceededEvent += new Action<GooglePurchase>(this.purchaseSucceededEvent);
		GoogleIABManager.purchaseFailedEvent += new Action<string>(this.purchaseFailedEvent);
		GoogleIABManager.consumePurchaseSucceededEvent += new Action<GooglePurchase>(this.consumePurchaseSucceededEvent);
		GoogleIABManager.consumePurchaseFailedEvent += new Action<string>(this.consumePurchaseFailedEvent);

		string[] m_allProducts = new string[8];
		m_allProducts[0] = "com.melvifen.rider01";
		m_allProducts[1] = "com.melvifen.rider02";
		m_allProducts[2] = "com.melvifen.rider03";
		m_allProducts[3] = "com.melvifen.rider04";
		m_allProducts[4] = "com.melvifen.rider05";
		m_allProducts[5] = "com.melvifen.rider06";
		m_allProducts[6] = "com.melvifen.rider07";
		m_allProducts[7] = "com.melvifen.rider08";
		
		print("requesting products");
		// The answer arrives asynchronously through queryInventorySucceededEvent or
		// queryInventoryFailedEvent.
		GoogleIAB.queryInventory( m_allProducts );
	}

	public virtual IEnumerator  waitAndDisable()
	{
		yield return new WaitForSeconds(0.1f);
		Debug.Log("disabling");
		if(!avalible01) buyB1.gameObject.SetActiveRecursively(false);
		if(!avalible02) buyB2.gameObject.SetActiveRecursively(false);
		if(!avalible03) buyB3.gameObject.SetActiveRecursively(false);
		if(!avalible04) buyB4.gameObject.SetActiveRecursively(false);
		if(!avalible05) buyB5.gameObject.SetActiveRecursively(false);
		if(!avalible06) buyB6.gameObject.SetActiveRecursively(false);
		if(!avalible07) buyB7.gameObject.SetActiveRecursively(false);
		if(!avalible08) buyB8.gameObject.SetActiveRecursively(false);
		
	}

	public virtual void  OnDisable()
	{
		GoogleIABManager.queryInventorySucceededEvent -= this.queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= this.queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent -= this.purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= this.purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= this.consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= this.consumePurchaseFailedEvent;
	}

	public virtual void  queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
		this.loading.SetActiveRecursively(false);
		waiting = false;
	}

	public virtual void  queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Debug.Log("queryInventorySucceededEvent");
		this.loading.SetActiveRecursively(false);
		waiting = false;
		string[] m_consumableProducts = new string[4];
		m_consumableProducts[0] = "com.melvifen.rider01";
		m_consumableProducts[1] = "com.melvifen.rider02";
		m_consumableProducts[2] = "com.melvifen.rider03";
		m_consumableProducts[3] = "com.melvifen.rider04";
  		// Consumes products 01 to 04 after every successful query, so a coin pack left unconsumed
  		// can be bought again.
  		GoogleIAB.consumeProducts( m_consumableProducts );
		// Each SKU is matched by a digit in its id; the ids 01 to 08 each contain exactly one of
		// the digits 1 to 8, so each SKU sets one tier. For rider05, Tier5 shows its price and
		// buyB5 becomes visible and enabled.
		for(int i = 0; i < skus.Count;i++)
		{
			if(skus[i].productId.Contains("1"))
			{
				Tier1.text = skus[i].price;
				avalible01 = true;
				buyB1.enabled = true;
				buyB1.gameObject.SetActiveRecursively(true);
			}
			if(skus[i].productId.Contains("2"))
			{
				Tier2.text = skus[i].price;
				avalible02 = true;
				buyB2.enabled = true;
				buyB2.gameObject.SetActiveRecursively(true);
			}
			if(skus[i].productId.Contains("3"))
			{
				Tier3.text = skus[i].price;
				avalible03 = true;
				buyB3.enabled = true;
				buyB3.gameObject.SetActiveRecursively(true);
			}
			if(skus[i].productId.Contains("4"))
			{
				Tier4.text = skus[i].price;
				avalible04 = true;
				buyB4.enabled = true;
				buyB4.gameObject.SetActiveRecursively(true);
			}
			if(skus[i].productId.Contains("5"))
			{
				Tier5.text = skus[i].price;
				avalible05 = true;
				buyB5.enabled = true;
				buyB5.gameObject.SetActiveRecursively(true);
			}
			
			if(skus[i].productId.Contains("6"))
			{
				Tier6.text = skus[i].price;
				avalible06 = true;
				buyB6.enabled = true;
				buyB6.gameObject.SetActiveRecursively(true);
			}
			if(skus[i].productId.Contains("7"))
			{
				Tier7.text = skus[i].price;
				avalible07 = true;
				buyB7.enabled = true;
				buyB7.gameObject.SetActiveRecursively(true);
			}
			if(skus[i].productId.Contains("8"))
			{
				Tier8.text = skus[i].price;
				avalible08 = true;
				buyB8.enabled = true;
				buyB8.gameObject.SetActiveRecursively(true);
			}
		}
	}

	public virtual void  purchaseFailedEvent(string error)
	{
		Debug.Log("purchaseFailedEvent: " + error);
		this.loading.SetActiveRecursively(false);
		waiting = false;
		// A failed purchase also requests consumption of products 01 to 04, the same call made
		// after a successful inventory query.
		string[] m_consumableProducts = new string[4];
		m_consumableProducts[0] = "com.melvifen.rider01";
		m_consumableProducts[1] = "com.melvifen.rider02";
		m_consumableProducts[2] = "com.melvifen.rider03";
		m_consumableProducts[3] = "com.melvifen.rider04";
		GoogleIAB.consumeProducts( m_consumableProducts );
	}

	public virtual void  purchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase.productId);
		// If no object tagged ScoreGlobalUNL exists, the method returns with transactionIsRunning
		// at 2 and waiting still true, so the purchase coroutine keeps the loading object shown.
		transactionIsRunning = 2;
		scoreGlobalUNL scoreM = null;
		var go = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(go) scoreM = (scoreGlobalUNL)go.GetComponent(typeof(scoreGlobalUNL));
		else return;
		
		transactionIsRunning = 0;
		this.loading.SetActiveRecursively(false);
		waiting = false;
		// Products 1 to 4 add 5,000, 20,000, 60,000 or 100,000 coins, save, and then consume the
		// purchase so the same pack can be bought again.
		if(purchase.productId.Contains("1"))
		{
			print("he comprado product01");
			scoreM.totalCoins = scoreM.totalCoins + 5000;
			coinSound.Play();
			scoreM.writeToDisk();
			GoogleIAB.consumeProduct(purchase.productId);
		}
		if(purchase.productId.Contains("2"))
		{
			print("he comprado product02");
			scoreM.totalCoins = scoreM.totalCoins + 20000;
			coinSound.Play();
			scoreM.writeToDisk();
			GoogleIAB.consumeProduct(purchase.productId);
		}
		if(purchase.productId.Contains("3"))
		{
			print("he comprado product03");
			scoreM.totalCoins = scoreM.totalCoins + 60000;
			coinSound.Play();
			scoreM.writeToDisk();
			GoogleIAB.consumeProduct(purchase.productId);
		}
		if(purchase.productId.Contains("4"))
		{
			print("he comprado product04");
			scoreM.totalCoins = scoreM.totalCoins + 100000;
			coinSound.Play();
			scoreM.writeToDisk();
			GoogleIAB.consumeProduct(purchase.productId);
		}
		if(purchase.productId.Contains("5"))
		{
			print("he comprado product05");
			// Products 5 to 8 are not consumed; a flag value of 2 marks them owned, and a repeated
			// delivery returns without granting anything again.
			if(scoreM.doubleCoin == 2) return;
			scoreM.doubleCoin = 2;
			scoreM.isInApp = 1;
			scoreM.bike05 = 1;
			FlurryAndroid.logEvent ("GALERY_ENERGY_BIKE", false);
			coinSound.Play();				
			scoreM.writeToDisk();
		} 
		if ( purchase.productId.Contains("6") )
			{
				print("he comprado product06");
				if( scoreM.packPremium == 2 ) return;
					scoreM.packPremium = 2;
					scoreM.isInApp = 1;
					scoreM.character02 = 1;
					scoreM.character03 = 1;
					scoreM.character04 = 1;
					scoreM.character05 = 1;
					scoreM.bike02 = 1;
					scoreM.bike03 = 1;
					scoreM.bike04 = 1;
					scoreM.bike05 = 1;
					scoreM.bike06 = 1;				
					coinSound.Play();				
					scoreM.writeToDisk();
			} 
		if ( purchase.productId.Contains("7") )
			{
				print("he comprado product07");
				if( scoreM.packPower == 2 ) return;
					scoreM.packPower = 2;
					scoreM.isInApp = 1;
					scoreM.numBoost01PU = scoreM.numBoost01PU +10;
					scoreM.numBoost02PU = scoreM.numBoost02PU +10;
					scoreM.numextraLifePU = scoreM.numextraLifePU+ 10;				
					coinSound.Play();				
					scoreM.writeToDisk();
			} 
		if ( purchase.productId.Contains("8") )
			{
				print("he comprado product08");
				if( scoreM.packStarter == 2 ) return;
					scoreM.packStarter = 2;
					scoreM.isInApp = 1;
					scoreM.character04 = 1;
					scoreM.character05 = 1;
					scoreM.custom02 = 1;
					// For example, 500 coins become 2,500, and each of the two boost counts and
					// the extra-life count rises by 2.
					scoreM.totalCoins = scoreM.totalCoins +2000;
					scoreM.numBoost01PU = scoreM.numBoost01PU +2;
					scoreM.numBoost02PU = scoreM.numBoost02PU +2;
					scoreM.numextraLifePU = scoreM.numextraLifePU + 2;	
					scoreM.bike06 = 1;
					coinSound.Play();				
					scoreM.writeToDisk();
			} 
		
	}

	public virtual void  consumePurchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase.productId);
		// Follows the same state steps as purchaseSucceededEvent but grants nothing; it only logs
		// which coin pack was consumed.
		transactionIsRunning = 2;
		scoreGlobalUNL scoreM = null;
		var go = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(go) scoreM = (scoreGlobalUNL)go.GetComponent(typeof(scoreGlobalUNL));
		else return;
		
		transactionIsRunning = 0;
		this.loading.SetActiveRecursively(false);
		waiting = false;
		//ESTADOS DURANTE LA TRANSACCION 
		//estado 0 no hay transaccion
		//estado 1 hay transaccion
		// estado 2 hay un valor que se debe leer
		
		
		
		if(purchase.productId.Contains("1"))
		{
			print("he consimido product01");
		}

		if(purchase.productId.Contains("2"))
		{
			print("he consimido product02");
		}
		if(purchase.productId.Contains("3"))
		{
			print("he consimido product03");
		}
		if(purchase.productId.Contains("4"))
		{
			print("he consimido product04");
		}
		
	}

	public virtual void  consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
		this.loading.SetActiveRecursively(false);
		waiting = false;
	}

	public virtual void  Main()
	{
	}

	public GameObject loading;

	public TextMesh Tier1;

	public TextMesh Tier2;

	public TextMesh Tier3;

	public TextMesh Tier4;

	public TextMesh Tier5;

	public TextMesh Tier6;

	public TextMesh Tier7;

	public TextMesh Tier8;

	/// <summary>
	/// Set only by the inventory callback; Shop08StarterPack reads avalible08 to decide whether its
	/// buy object may be shown.
	/// </summary>
	public bool avalible01;

	public bool avalible02;

	public bool avalible03;

	public bool avalible04;

	public bool avalible05;

	public bool avalible06;

	public bool avalible07;

	public bool avalible08;

	public bool p01purchased;

	public bool p02purchased;

	public bool p03purchased;

	public bool p04purchased;

	/// <summary>
	/// The buy buttons are indexed like the tiers; the code toggles both the renderer and its
	/// GameObject.
	/// </summary>
	public Renderer buyB1;

	public Renderer buyB2;

	public Renderer buyB3;

	public Renderer buyB4;

	public Renderer buyB5;

	public Renderer buyB6;

	public Renderer buyB7;

	public Renderer buyB8;

	public AudioSource coinSound;
}
