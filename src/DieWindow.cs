/*
 * Runs the end-of-run screen and handles its input until the player leaves it. customStart, called
 * when a run ends, reads the distance from the camera runner and the coin total from the coin
 * counter, and formats both for the labels. When a shared score object exists, it also updates
 * that world's record, the ad counter and the saved data, then starts the mUpdateMouse coroutine.
 * That coroutine polls clicks and Escape through the GUI camera and hands off to menu reset,
 * store, gallery or sharing coroutines. The sharing coroutines wait on boolean flags, which the
 * Facebook and Twitter event handlers subscribed in OnEnable set when a login or post finishes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DieWindow : MonoBehaviour {

	//FACEBOOK
	private bool facebookLoginReady=false;
	private bool facebookReauthReady=false;
	/// <summary>
	/// Set false by shareFacebook before each login or post step, and set true by the login
	/// handlers or postFacebookCompletion, which releases the matching wait loop.
	/// </summary>
	private bool faceRequest = false;
	/// <summary>
	/// Same signal as faceRequest, but for the reauthorization step, set by facebookReath and
	/// facebookReathFail.
	/// </summary>
	private bool faceRequest2 = false;
	private string faceUser ;
	
	//TWITTER

	private bool twitterLoginReady = false;
	/// <summary>
	/// Set false by shareTwitter before it shows the login dialog; every Twitter login and post
	/// handler sets it true so that wait ends.
	/// </summary>
	private bool twitterRequest = false;
	
	float coinsPos;
	
	Animation anim;
	/// <summary>
	/// Set false at the start of customStart and true only at its end.
	/// </summary>
	public bool isDie=false;
	GameObject abyObject;
	RandomLevel02 randLevel;
	ColocaPowerUP colocaPU;
	public Collider runButtonCollider;
	public Collider menuButtonCollider;
	public Collider storeButtonCollider;
	public Collider storeButtonCollider2;
	public Collider galeryCollider;
	public Collider gameCenterCollider;
	public Collider facebookCollider;
	public Collider twitterCollider;
	
	CameraRunnerUnl camRunner;
	int distance;
	bool newRecord;
	public UILabel distText;
	
	coinsCount coinsC;
	int coins;
	public UILabel coinsText;
	public UILabel coinsTotal;
	
	/// <summary>
	/// True only when Start found an object tagged ScoreGlobalUNL; every use of globalScoreUNL in
	/// this class is guarded by it.
	/// </summary>
	bool isGlobalMode;
	scoreGlobalUNL globalScoreUNL;
	
	bool isMobile;
	/// <summary>
	/// While nonzero, mUpdateMouse ignores all input; setFocus clears it after a short delay.
	/// </summary>
	public int focus=0;
	
	public Camera playCamera;
	
	public GameObject highScore;
	public GameObject leaderGO;
	public LeaderBoardDieWin leader;
	
	private int mult=1;
	
	public GameObject pauseButton;
	public pauseMenuUNL pauseScript;
	
	public  AudioSource clickSound; 
	
	Camera cam2d;
	Camera storeCam;
	Camera galeryCam;
	bool isStoreAvalible=false;
	
	public AudioSource bigRegardS;
	
	public Animation loading;
	
	private bool isCKJ=false;
	private Font CKJFont;
	
	public GameObject popUp;
	
	/// <summary>
	/// Both reset in customStart, so each network can grant its coin reward at most once per
	/// end-of-run screen.
	/// </summary>
	private bool onceTwitter=false;
	private bool onceFacebook=false;
	
	/// <summary>
	/// The lambdas are stored in these fields so OnDisable can remove the same delegate instances;
	/// writing a fresh lambda after -= would create a new delegate that matches nothing.
	/// </summary>
	System.Action<bool> faceComposerStart;
	System.Action<string> faceDialogStart;
	
	
	
	
	/// <summary>
	/// Handlers go onto static manager events, so each subscription here is paired with a removal
	/// in OnDisable to stop callbacks reaching a disabled component.
	/// </summary>
	public virtual void  OnEnable (){ 
		FacebookManager.sessionOpenedEvent += facebookLogin;
		FacebookManager.loginFailedEvent += facebookLoginFailed;
		FacebookManager.reauthorizationSucceededEvent += facebookReath;
		FacebookManager.reauthorizationFailedEvent += facebookReathFail;
		// The events expect void handlers, so the lambdas start the reward coroutines instead of
		// calling them directly.
		FacebookManager.facebookComposerCompletedEvent += faceComposerStart = success => StartCoroutine(faceComposerSucces(success));
		FacebookManager.dialogCompletedWithUrlEvent += faceDialogStart = url => StartCoroutine(faceDialog());
		
		//Twitter

		TwitterAndroidManager.loginDidSucceedEvent += loginDidSucceedEvent;
		TwitterAndroidManager.loginDidFailEvent += loginDidFailEvent;
		TwitterAndroidManager.requestSucceededEvent += requestSucceededEvent;
		TwitterAndroidManager.requestFailedEvent += requestFailedEvent;
		TwitterAndroidManager.twitterInitializedEvent += twitterInitializedEvent;
		


	}
	
	public virtual void  OnDisable (){ 
		FacebookManager.sessionOpenedEvent -= facebookLogin;
		FacebookManager.loginFailedEvent -= facebookLoginFailed;
		FacebookManager.reauthorizationSucceededEvent -= facebookReath;
		FacebookManager.reauthorizationFailedEvent -= facebookReathFail;
		FacebookManager.dialogCompletedWithUrlEvent -= faceDialogStart;
		FacebookManager.facebookComposerCompletedEvent -= faceComposerStart;
		
		//Twitter
		TwitterAndroidManager.loginDidSucceedEvent -= loginDidSucceedEvent;
		TwitterAndroidManager.loginDidFailEvent -= loginDidFailEvent;
		TwitterAndroidManager.requestSucceededEvent -= requestSucceededEvent;
		TwitterAndroidManager.requestFailedEvent -= requestFailedEvent;
		TwitterAndroidManager.twitterInitializedEvent -= twitterInitializedEvent;


	}
	
	
	
	
	// TWITTER -----------------------------------------------------------------------------------------------------
	
	public virtual void loginDidSucceedEvent ( string username  ){ 
		// Both flags are needed: twitterRequest ends the wait in shareTwitter and
		// twitterLoginReady tells it to go on and post.
		twitterLoginReady = true;
		twitterRequest = true;
		Debug.Log("twitter ready");
	}
	
	public virtual void loginDidFailEvent ( string error   ){ 
		// A failure still sets twitterRequest so the waiting coroutine wakes up; the false ready
		// flag makes it stop early.
		twitterRequest = true;
		twitterLoginReady = false;
	}
	
	public virtual void requestSucceededEvent ( object response   ){ 
		Debug.Log("twitter success");
	}
	
	
	public virtual void requestFailedEvent ( string error   ){ 
		Debug.Log("twitter no success " + error);
	}
	
	
	public virtual void twitterInitializedEvent (){ 
		
	}
	
	// FACEBOOK -----------------------------------------------------------------------------------------------------
	
	public virtual void facebookLogin (){ 
		// Releases the first wait in shareFacebook with a success result.
		facebookLoginReady = true;
		Debug.Log("face login");
		faceRequest= true;
	
	
		
	}
	
	public virtual void facebookLoginFailed ( string error   ){ 
		// Wakes shareFacebook with a failed result, which makes it hide the loading icon and stop.
		facebookLoginReady= false;
		faceRequest = true;
		Debug.Log(error);
	
	
		
	}
	
	public virtual void facebookReath (){ 
		// Releases the reauthorization wait in shareFacebook; the failure handler below sets the
		// same signal with a false result.
		facebookReauthReady = true;
		Debug.Log("face reath");
		faceRequest2= true;
		Debug.Log("reath success");
	}
	
	public virtual void facebookReathFail ( string error   ){ 
		facebookReauthReady = false;
		faceRequest2 = true;
		Debug.Log(error);
   	
	}
	
	public virtual void postScoreFinish ( bool didSucceed  ){ 
		Debug.Log("score post suceeded? " + didSucceed);
		// Uses the same faceRequest signal that shareFacebook waits on after posting.
		faceRequest = true;
		
	}

		
   	
	public virtual IEnumerator  faceDialog (){ 
		Debug.Log("face dialog end");
		
				
	
		
	
			// Grants 200 coins in global mode only if Facebook has not already rewarded this
			// screen; the short wait is the coroutine's only yield.
			if(  onceFacebook == false )
		{		
				if(isGlobalMode) globalScoreUNL.totalCoins += 200;
				onceFacebook = true;
				
				Debug.Log("facebook reward");
			
				yield return new WaitForSeconds(0.1f);
				
				
		}
		
		
	
	}
	
	public virtual IEnumerator  faceComposerSucces ( bool success   ){ 
			Debug.Log("face composer end");
			
					
		
			
		
			
			
					// Only a successful composer result can grant the reward, but the loading icon
					// is hidden in every case.
					if( success == true )
			{
				if(  onceFacebook == false )
		{		
			if(isGlobalMode) globalScoreUNL.totalCoins += 200;
			onceFacebook = true;
			
			Debug.Log("facebook reward");
			
			yield return new WaitForSeconds(0.1f);

					}
				
			}
			
			loading.transform.renderer.enabled = false;
			
		
			
		
	}
	
	
	
	//TWITTER
	
		public virtual void twitterLogin ()
	{
		// Mirrors loginDidSucceedEvent, setting the same two flags.
		twitterLoginReady = true;
		twitterRequest = true;
		Debug.Log("twitter ready");
	}
	
	
	public virtual void twitterLoginFailed ( string error   ){ 

		twitterRequest = true;
		twitterLoginReady = false;
	}
	
	public virtual void twitterPost (){ 
		Debug.Log("twitter post");
					
		
			// Rewards once per screen with 200 coins and a sound, then always sets twitterRequest,
			// even when the reward was already given.
			if(  onceTwitter == false )
		{		
				if(isGlobalMode) globalScoreUNL.totalCoins += 200;
				
				onceTwitter = true;
				
				Debug.Log("twitter reward");
				
				bigRegardS.Play();

			
		}
			
		twitterRequest = true;
	}
	
	public virtual void twitterPostFailed (){ 
		Debug.Log("twitter post fail");
		
		twitterRequest = true;
	}
	
	public virtual void twitterShit ( bool succes   ){ 
		
		// Same reward path as twitterPost, but taken only when the result is a success;
		// twitterRequest is set either way.
		if( succes == true)
		{
			Debug.Log("twitter post");
			
			
			if(  onceTwitter == false )
			{		
				if(isGlobalMode) globalScoreUNL.totalCoins += 200;
				onceTwitter = true;

				bigRegardS.Play();
			}
		}
		
		twitterRequest = true;
	}
	
	public virtual void reFacebook (){ 
		
		
	}
	
	
	
	public virtual	void  Start (){ 

		// The tagged objects found here are dereferenced without checks, so they must exist in the
		// scene; only the store, gallery, score and coin-counter objects are optional.
		playCamera = (Camera)GameObject.FindWithTag("gameCam").GetComponent(typeof(Camera));
		clickSound = (AudioSource)GameObject.FindGameObjectWithTag("clickSound").GetComponent(typeof(AudioSource));
	
	
		// The leaderboard stays hidden until something outside this class turns it on; customStart
		// hides it again.
		leaderGO.SetActiveRecursively(false);

		
		
		if(GameObject.FindWithTag("storeCam"))
		{
			storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
			isStoreAvalible = true;
		}
		
		if(GameObject.FindWithTag("galeriCam"))
		{
			galeryCam = (Camera)GameObject.FindWithTag("galeriCam").GetComponent(typeof(Camera));
		}
		
		cam2d = (Camera)GameObject.FindWithTag("GUICam").GetComponent(typeof(Camera));
		
		isMobile = false;
		// Mobile means the Android or iPhone player only.
		if(RuntimePlatform.Android == Application.platform) 	isMobile= true;
		if(RuntimePlatform.IPhonePlayer == Application.platform) isMobile= true;
		
		mult = 1;
		
	
		GameObject  CGlobalScore= GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		// Without this object the screen still works, but no coins, records, counters or saves are
		// touched.
		if(CGlobalScore) 
		{
			globalScoreUNL = (scoreGlobalUNL)CGlobalScore.GetComponent(typeof(scoreGlobalUNL));
			isGlobalMode = true;
		
		
		
			if(globalScoreUNL.doubleCoin == 2) mult = 1;
			else mult = 1;
			
			
			
		}
		
		

		
		
		abyObject = GameObject.FindWithTag("AbyUNL");
		// Both components are read from the same generator object.
		randLevel = (RandomLevel02)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(RandomLevel02));
		colocaPU = (ColocaPowerUP)GameObject.FindGameObjectWithTag("generator").GetComponent(typeof(ColocaPowerUP));
		
		camRunner = (CameraRunnerUnl)GameObject.FindGameObjectWithTag("RailCam").transform.GetComponent(typeof(CameraRunnerUnl));
	
	
		GameObject PPunt = GameObject.FindWithTag("PlusPunt");
		// coinsC is only set when the object exists, yet customStart reads coinsC.coins without a
		// check, so the object must be present by then.
		if(PPunt) coinsC = (coinsCount)PPunt.transform.GetComponent(typeof(coinsCount));
		

	}
	
	public virtual void  customStart (){ 
	
		// Clearing these first lets each network reward again on this new screen.
		onceTwitter = false;
		onceFacebook = false;
		
		Debug.Log("custom start a false");

		highScore.SetActiveRecursively(false);
		
		loading.transform.renderer.enabled=false;
		
		// numRaces alternates the ad calls. Starting from 0, the first death makes it 1 and caches
		// an interstitial. The next makes it 2, which shows it and resets the counter to 0, so an
		// ad appears every second death.
		if(isGlobalMode)
		{
		globalScoreUNL.numRaces++;
		
		Debug.Log("custom start a false chartboost "+globalScoreUNL.numRaces);
		
		if(globalScoreUNL.numRaces == 1)
		{
			androidCBBinding.cacheInterstitial();
			
			Debug.Log("Cache unity chart");
		}
		
		
		if(globalScoreUNL.numRaces >= 2)
		{
			androidCBBinding.showInterstitial();
			globalScoreUNL.numRaces = 0;
			Debug.Log("Show unity chartBoost");
		}
		}
		
		
		leaderGO.SetActiveRecursively(false);
		isDie = false;
		
		// The distance is truncated to a whole number before formatting.
		distance = (int)camRunner.distanceRunned;
		
		string stringDistance=distance.ToString();
		
		pauseButton.SetActiveRecursively(false);
		pauseScript.desActivatePause();
		
		// Pads to four digits with a point after the first: 7 gives "0.007", 42 gives "0.042", 356
		// gives "0.356" and 1234 gives "1.234". Values with five or more digits, such as 12345,
		// are shown unchanged.
		if(stringDistance.Length == 1 )stringDistance= "0.00"+stringDistance;
		if(stringDistance.Length == 2 )stringDistance= "0.0"+stringDistance;
		if(stringDistance.Length == 3 )stringDistance= "0."+stringDistance;
		if(stringDistance.Length == 4 ) stringDistance= stringDistance.Insert(1,".");
		distText.text =stringDistance;
		
		coins =  coinsC.coins;
		string coinsString = coins.ToString();
		
		// Pads to four digits, so 5 becomes "0005" and 123 becomes "0123"; longer totals are left
		// as they are.
		if(coinsString.Length == 1) coinsString="000"+coinsString;
		if(coinsString.Length == 2) coinsString="00"+coinsString;
		if(coinsString.Length == 3) coinsString="0"+coinsString;
		
		coinsText.text = coinsString;
		
		
 			
		
		if(isGlobalMode)
		{
			globalScoreUNL.numRuns += 1;

			newRecord = false;
			
			// mundoToLoad picks which world's record is compared. Any value other than 1, 2 or 3
			// updates no record and leaves newRecord false.
			if(globalScoreUNL.mundoToLoad == 1)
			{
				if(distance > globalScoreUNL.maxDistance01)
				{
					globalScoreUNL.maxDistance01 = distance;
					newRecord =true;
				}
			}
			if(globalScoreUNL.mundoToLoad == 2)
			{
				if(distance > globalScoreUNL.maxDistance02)
				{
					globalScoreUNL.maxDistance02 = distance;
					newRecord =true;
				}
			}
			if(globalScoreUNL.mundoToLoad == 3)
			{
				if(distance > globalScoreUNL.maxDistance03)
				{
					globalScoreUNL.maxDistance03 = distance;
					newRecord =true;
				}
			}
			
			
			// The game camera is turned off while the end screen is shown.
			playCamera.enabled = false;
			
			if(newRecord) 
			{

				
				highScore.SetActiveRecursively(true);
			}
			
			
			// Saves after the records and run counters have been updated, so they persist.
			globalScoreUNL.writeToDisk();
			
			globalScoreUNL.dieWin = true;
		}
		
		if(galeryCam) galeryCam.enabled=false;
		// mUpdateMouse waits while cam2d is disabled, so it is enabled before the loop starts.
		cam2d.enabled = true;
		StartCoroutine(mUpdateMouse());
		
		
		isDie= true;
		
		
	}
	
	/// <summary>
	/// Loops once per frame until a choice that resets the scene clears loop. runButton records
	/// whether the press landed on the run button, but only the release test below acts on the run
	/// button.
	/// </summary>
	public virtual IEnumerator  mUpdateMouse (){ 
		Ray ray;
		bool loop=true;
		bool runButton=false;
		while(loop)
		{
			while(focus!=0) yield return null;
			if(galeryCam){ if(galeryCam.enabled){while(galeryCam.enabled)yield return null;}}
			if(storeCam){ if(storeCam.enabled){while(storeCam.enabled)yield return null;}}
			
			while(cam2d.enabled==false)
			{
				yield return null;
			}
	
			if( Input.GetMouseButtonDown (0) ) 
			{
				ray = cam2d.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit= new RaycastHit();
				
				if( runButtonCollider.Raycast (ray, out hit, 100.0f)) 
				{
					runButton = true;
				}
				else
				{
					runButton = false;
				}
				
				// The share buttons react on press, not release, and each starts its own
				// coroutine.
				if(facebookCollider.Raycast (ray, out hit, 100.0f)) 
				{
					FlurryAndroid.logEvent("Share facebook", false);
					StartCoroutine(shareFacebook());
				}

				if(twitterCollider.Raycast (ray, out hit, 100.0f)) 
				{
					Debug.Log("twitter");
					
					clickSound.Play();
					
					FlurryAndroid.logEvent("Share twitter", false);
					StartCoroutine(shareTwitter());
				}
					
				
			}
			
			// Escape behaves like the menu button: it shows the loading animation, lets the click
			// sound finish, then resets with false.
			if (Input.GetKeyUp(KeyCode.Escape))
			{

				loop = false;
				
				loading.transform.renderer.enabled=true;
				loading["zapatilla_conductor"].speed=1;
				loading.Play("zapatilla_conductor");
				
				// Time scale is set back to 1 before the reset so the next scene runs at normal
				// speed.
				Time.timeScale=1;
				clickSound.Play();
				
				while(clickSound.isPlaying) yield return null;
				
				if(isGlobalMode) globalScoreUNL.dieWin = false;
				MenuGUI menuGui = (MenuGUI)GameObject.FindGameObjectWithTag("GUI_menu").GetComponent(typeof(MenuGUI));
				menuGui.resetScene(false);
				
			}
			
			
			if( Input.GetMouseButtonUp (0) ) 
			{
				 ray = cam2d.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit= new RaycastHit();
				
				// Releasing on the run button resets with true, while the menu button and Escape
				// pass false.
				if( runButtonCollider.Raycast (ray, out hit, 100.0f)) 
				{
					loading.transform.renderer.enabled=true;
					loading["zapatilla_conductor"].speed=1;
					loading.Play("zapatilla_conductor");
				
					loop = false;
					Time.timeScale=1;
					clickSound.Play();
					
					while(clickSound.isPlaying) yield return null;
					
					// Clearing dieWin before the reset marks that the end screen is no longer
					// shown.
					if(isGlobalMode) globalScoreUNL.dieWin = false;
					MenuGUI menuGui = (MenuGUI)GameObject.FindGameObjectWithTag("GUI_menu").GetComponent(typeof(MenuGUI));
					menuGui.resetScene(true);
				}
				
				if( menuButtonCollider.Raycast (ray, out hit, 100.0f)) 
				{
					 loop = false;
				
				loading.transform.renderer.enabled=true;
				loading["zapatilla_conductor"].speed=1;
				loading.Play("zapatilla_conductor");
				
					Time.timeScale=1;
					clickSound.Play();
					
				while(clickSound.isPlaying) yield return null;
					
					if(isGlobalMode) globalScoreUNL.dieWin = false;
				
					MenuGUI menuGui = (MenuGUI)GameObject.FindGameObjectWithTag("GUI_menu").GetComponent(typeof(MenuGUI));
					menuGui.resetScene(false);
				}
				
				if( storeButtonCollider.Raycast (ray, out hit, 100.0f)) 
				{
					StartCoroutine(showShop());
				}
				
				if( storeButtonCollider2.Raycast (ray, out hit, 100.0f)) 
				{
					StartCoroutine(showShopAsPopUp());
				}
				
				if( galeryCollider.Raycast (ray, out hit, 100.0f)) 
				{
					StartCoroutine(showGalery());
				}
				
				if( gameCenterCollider.Raycast (ray, out hit, 100.0f)) 
				{
					showGameCenter();
				}
	
			}
		
			yield return null;
		}
	}
	
	
	public virtual void  Update (){ 

		
	}
	
	/// <summary>
	/// Looks the store camera up again on each open, waiting a frame before and after. Enabling it
	/// makes mUpdateMouse pause until the store turns its camera off.
	/// </summary>
	public virtual IEnumerator  showShop (){ 
		
		if(GameObject.FindWithTag("storeCam"))
		{
			yield return null;
			storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
			yield return null;
			storeCam.enabled = true;
			clickSound.Play();
		}
	}
	
	public virtual IEnumerator  showShopAsPopUp (){ 
		
		if(GameObject.FindWithTag("storeCam"))
		{
			yield return null;
			storeCam = (Camera)GameObject.FindWithTag("storeCam").GetComponent(typeof(Camera));
			yield return null;
			storeUnlimited storeUnli =  (storeUnlimited)storeCam.gameObject.GetComponent(typeof(storeUnlimited));
			// The pop-up flag is set before the camera is enabled, so the store already sees it
			// when it opens.
			storeUnli.openAsPopUp = true;
			storeCam.enabled = true;
			clickSound.Play();
		}
	}
	
	public virtual IEnumerator  showGalery (){ 
		
		// Works like showShop, but for the gallery camera.
		if(GameObject.FindWithTag("galeriCam"))
		{
			yield return null;
			galeryCam = (Camera)GameObject.FindWithTag("galeriCam").GetComponent(typeof(Camera));
			yield return null;
			galeryCam.enabled = true;
			clickSound.Play();
		}
	}
	
	public virtual void  showGameCenter (){ 

		
	}
	
	//FACEBOOK
	
	public virtual IEnumerator  shareFacebook (){
		
		// Runs the Facebook share in three waited steps: login, reauthorization, then the post.
		// Each step clears its flag and waits for a handler to set it; a failed login or reauth
		// hides the loading icon and stops. The fixed pauses separate the steps.
		clickSound.Play();
		
		loading.transform.renderer.enabled=true;
		loading["zapatilla_conductor"].speed=1;
		loading.Play("zapatilla_conductor");
		
		Debug.Log("startFaceLogin");
		
		faceRequest = false;
		
        FacebookAndroid.faceLogin();
		
		while(!faceRequest)	yield return null;
		
		if(!facebookLoginReady)
		{
			loading.transform.renderer.enabled=false;
			yield break;
		}
		
		Debug.Log("startFaceLogin end");
		
		yield return new WaitForSeconds(2);
		
		Debug.Log("startRE  FaceLogin");
		
		faceRequest2 = false;
		FacebookAndroid.reLogin();
		
		while(!faceRequest2)	yield return null;
		
		if(!facebookReauthReady)
		{
			loading.transform.renderer.enabled=false;
			yield break;
		}
		
		Debug.Log("startRE  FaceLogin end");
		yield return new WaitForSeconds(0.5f);
		
				
		// The message includes the whole-number distance computed in customStart.
		string mMessage = "I just scored "+distance+" meters playing Little Nick.";
		
		Debug.Log("init postMessage");
		
		faceRequest = false;
		Facebook.instance.postMessageWithLinkAndLinkToImage(mMessage,"http://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER","Little Nick","http://cdn.game.example/share/wall.png","Little Nick",postFacebookCompletion);
		
		while(!faceRequest)	yield return null;
		
		Debug.Log("finish postMessage");
		
		loading.transform.renderer.enabled=false;
		
		
		
	}
	
	/// <summary>
	/// A null error means the post worked. On success the first post per screen grants 20 coins in
	/// global mode and plays the reward sound; faceRequest is set in every case so shareFacebook
	/// can finish.
	/// </summary>
	public virtual void  postFacebookCompletion ( string error , System.Object result  ){ 
	
		
		if( error != null)
		{
			Debug.Log(error);	
		}
		else
		{
			Debug.Log("ok postMessage");
			
			if(  onceFacebook == false )
		{		
				if(isGlobalMode) globalScoreUNL.totalCoins += 20;
				
				onceFacebook = true;
				
				Debug.Log("facebook reward");
			
			bigRegardS.Play();
				
				
		}
		
		}
		
		faceRequest = true;
		
	}
	
	//TWITTER
	
	
	public virtual IEnumerator  shareTwitter (){ 

		// If Twitter is already logged in, posts at once; otherwise shows the login dialog and
		// waits on twitterRequest. It stops on a failed login and posts only if a login is then
		// confirmed. Coin rewards come from the post handlers, not from this coroutine.
		bool mFallback = true;	
				
	clickSound.Play();
		
		loading.transform.renderer.enabled=true;
		loading["zapatilla_conductor"].speed=1;
		loading.Play("zapatilla_conductor");

		
		// Two empty frames let the loading animation appear before the Twitter calls.
		yield return null;
		
		yield return null;
		
		bool fallback=true;
	
		string mTwitterText = "I just scored "+distance+" meters in #LittleNick. Can you beat it? Try it!!! "+"http://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER";
		
	
		fallback=true;

		// mFallback and fallback are both true here, so this branch is taken.
		if(fallback == mFallback  )
		{

			if(TwitterAndroid.isLoggedIn() == true)
			{
				Debug.Log("twitter post loged");
				TwitterAndroid.postUpdate(mTwitterText);
			}
			else
			{
					Debug.Log("show dialog");
				TwitterAndroid.showLoginDialog();
				
				twitterRequest = false;
				
				while(!twitterRequest)	yield return null;
				
				if(!twitterLoginReady)
				{
					loading.transform.renderer.enabled=false;
					yield break;
					
					
				}
				
				if(TwitterAndroid.isLoggedIn() == true)
			{
				Debug.Log("twitter post normal");
				TwitterAndroid.postUpdate(mTwitterText);
			}
			}
		}
		
		// Hidden right after the post call is made, without waiting for its result.
		loading.transform.renderer.enabled=false;
		Debug.Log("twitter_end");
	}
		
	
	/// <summary>
	/// Waits a tenth of a second and then clears focus, which lets mUpdateMouse accept input again.
	/// </summary>
	public virtual IEnumerator  setFocus (){ 
		
		yield return new WaitForSeconds(0.1f);
		focus=0;	
	}
	
	
	public virtual void  Main (){ 
	}
}
