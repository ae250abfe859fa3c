/*
 * Builds the game's scene from scratch. It first clears the static GameGlobal instance and the
 * button table, then creates each object with the tag the scripts look it up by, and fills the
 * fields that DieWindow, StoreManager, the shop tiers, the character and hat selectors and the
 * logo read. Build only creates objects: their scripts' Awake and Start run when the engine plays
 * its next frame. Every button is an 80 by 60 BoxCollider whose world point is recorded in
 * Buttons. Because the stub camera maps one screen pixel to one world unit, a tap at that printed
 * point reaches the button.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's scene, built in code as the engine would load it: every script of src/ on its
/// object, with the tags and fields that the scripts expect.
/// </summary>
public static class Scene
{
	/// <summary>Each button's screen point: a tap there reaches it.</summary>
	public static readonly Dictionary<string, Vector3> Buttons = new Dictionary<string, Vector3>();

	static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
	{
		var go = new GameObject(name) { tag = tag };
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T>(string name, string tag = "Untagged", GameObject parent = null) where T : Component, new()
		=> Make(name, tag, parent).AddComponent<T>();

	static BoxCollider Button(string name, float x, float y, GameObject parent)
	{
		var button = Add<BoxCollider>(name, "Untagged", parent);
		button.transform.position = new Vector3(x, y, 0);
		// The box spans 40 either side in x and 30 in y. Run covers x 360 to 440 and y 50 to 110,
		// so a tap at (430, 100) hits it.
		button.size = new Vector3(80, 60, 1);
		// The table is keyed by name, so a second button of the same name would replace the first
		// entry.
		Buttons[name] = button.transform.position;
		return button;
	}

	static Renderer Mesh(string name, GameObject parent = null) => Add<Renderer>(name, "Untagged", parent);

	public static void Build()
	{
		// Build may run more than once, so the static instance and the button table are emptied
		// first and an earlier build's entries do not stay.
		GameGlobal.Instance = null;
		Buttons.Clear();
		Add<Translate>("GameGlobal", "GameGlobal");
		Add<scoreGlobalUNL>("ScoreGlobal", "ScoreGlobalUNL");
		Add<MenuGUI>("MenuGUI", "GUI_menu");
		Add<FoxChocaCon>("FoxCollider", "FoxCollider");
		Add<AudioSource>("ClickSound", "clickSound");
		var gameCam = Add<Camera>("gameCam", "gameCam");
		gameCam.transform.position = new Vector3(0, 0, -10);
		Add<Camera>("GUICam", "GUICam");
		var storeCam = Add<Camera>("storeCam", "storeCam");
		// Window.Update does nothing while its camera is off, so shop taps are ignored until, for
		// example, set storeCam Camera.enabled true.
		storeCam.enabled = false;
		storeCam.gameObject.AddComponent<storeUnlimited>();
		Add<Camera>("galeriCam", "galeriCam").enabled = false;
		Add<RandomLevel02>("Generator", "generator").gameObject.AddComponent<ColocaPowerUP>();
		Add<CameraRunnerUnl>("RailCam", "RailCam");
		Add<coinsCount>("PlusPunt", "PlusPunt");
		Make("Aby", "AbyUNL");

		// The game-over screen.
		var die = Add<DieWindow>("DieWindow");
		var dieObject = die.gameObject;
		// These are children of DieWindow: off DieWindow switches them off too, and a BoxCollider
		// on an inactive object is never hit.
		die.runButtonCollider = Button("Run", 400, 80, dieObject);
		die.menuButtonCollider = Button("Menu", 200, 80, dieObject);
		die.storeButtonCollider = Button("Store", 600, 80, dieObject);
		die.storeButtonCollider2 = Button("StorePopUp", 700, 400, dieObject);
		die.galeryCollider = Button("Gallery", 100, 400, dieObject);
		die.gameCenterCollider = Button("GameCenter", 250, 400, dieObject);
		die.facebookCollider = Button("Facebook", 400, 400, dieObject);
		die.twitterCollider = Button("Twitter", 550, 400, dieObject);
		die.distText = Add<UILabel>("DistText", "Untagged", dieObject);
		die.coinsText = Add<UILabel>("CoinsText", "Untagged", dieObject);
		die.coinsTotal = Add<UILabel>("CoinsTotal", "Untagged", dieObject);
		die.highScore = Mesh("HighScore", dieObject).gameObject;
		die.leader = Add<LeaderBoardDieWin>("Leader", "Untagged", dieObject);
		die.leaderGO = die.leader.gameObject;
		// PauseButton and PauseMenu are made without a parent, so switching DieWindow off leaves
		// them as they are.
		die.pauseButton = Mesh("PauseButton").gameObject;
		die.pauseScript = Add<pauseMenuUNL>("PauseMenu");
		die.bigRegardS = Add<AudioSource>("BigReward", "Untagged", dieObject);
		die.loading = Add<Animation>("Loading", "Untagged", dieObject);
		die.loading.gameObject.AddComponent<Renderer>().enabled = false;
		die.popUp = Make("PopUp", "Untagged", dieObject);

		// The store and its list.
		var store = Add<StoreManager>("Shop");
		var storeObject = store.gameObject;
		store.coinSound = storeObject.AddComponent<AudioSource>();
		store.loading = Make("StoreLoading", "Untagged", storeObject);
		var prices = new TextMesh[8];
		var buttons = new Renderer[8];
		// Tier1 to Tier8 and buyB1 to buyB8 go into the store's eight pairs of fields in the same
		// order.
		for (int i = 0; i < 8; i++)
		{
			prices[i] = Add<TextMesh>("Tier" + (i + 1), "Untagged", storeObject);
			buttons[i] = Mesh("buyB" + (i + 1), storeObject);
		}
		(store.Tier1, store.Tier2, store.Tier3, store.Tier4, store.Tier5, store.Tier6, store.Tier7, store.Tier8) =
			(prices[0], prices[1], prices[2], prices[3], prices[4], prices[5], prices[6], prices[7]);
		(store.buyB1, store.buyB2, store.buyB3, store.buyB4, store.buyB5, store.buyB6, store.buyB7, store.buyB8) =
			(buttons[0], buttons[1], buttons[2], buttons[3], buttons[4], buttons[5], buttons[6], buttons[7]);
		var window = storeObject.AddComponent<Window>();
		window.mCamera = storeCam;
		var coins60000 = Button("Shop03", 200, 240, storeObject).gameObject.AddComponent<Shop03Coins>();
		(coins60000.guiscroll, coins60000.storeM, coins60000.mTitle) = (window, store, coins60000.gameObject.AddComponent<TextMesh>());
		var coins100000 = Button("Shop04", 400, 240, storeObject).gameObject.AddComponent<Shop04Coins>();
		(coins100000.guiscroll, coins100000.storeM, coins100000.mTitle) = (window, store, coins100000.gameObject.AddComponent<TextMesh>());
		var starter = Button("Shop08", 600, 240, storeObject).gameObject.AddComponent<Shop08StarterPack>();
		(starter.guiscroll, starter.storeM, starter.mTitle) = (window, store, starter.gameObject.AddComponent<TextMesh>());
		(starter.buyObject, starter.haveObject, starter.price) = (buttons[7].gameObject, Mesh("Have08", storeObject).gameObject, prices[7]);
		// The list holds only these three tiers, so only Shop03, Shop04 and Shop08 answer taps;
		// each tier's own TextMesh is its title.
		window.tiers = new GenericTier[] { coins60000, coins100000, starter };

		// The character and its hat.
		var pjRenderer = Mesh("PJ");
		var pj = pjRenderer.gameObject;
		var select = pj.AddComponent<inGame_selectChar>();
		var characters = new GameObject[5];
		// Index i names the mesh under char0(i+1); the last three characters share one mesh name.
		string[] meshes = { "NICO", "RUFUS001", "CATRigHub001", "CATRigHub001", "CATRigHub001" };
		for (int i = 0; i < 5; i++)
		{
			characters[i] = Add<Animation>("char0" + (i + 1)).gameObject;
			Mesh(meshes[i], characters[i]).enabled = false;
		}
		(select.char01, select.char02, select.char03, select.char04, select.char05) =
			(characters[0], characters[1], characters[2], characters[3], characters[4]);
		select.mAnim = Add<AnimationFoxUnl>("FoxAnim");
		// The fox animation script drives char01's Animation.
		select.mAnim.nicoAnim = (Animation)characters[0].GetComponent(typeof(Animation));
		select.plano1_1 = Add<Animation>("plano1_1").gameObject;
		var hat = pj.AddComponent<inGame_selectHat>();
		hat.parentPJ = pj;
		hat.mRender = pjRenderer;
		(hat.custom01, hat.custom02, hat.custom03, hat.custom04) =
			(Mesh("custom01").gameObject, Mesh("custom02").gameObject, Mesh("custom03").gameObject, Mesh("custom04").gameObject);
		(hat.mMaterial01, hat.mMaterial02, hat.mMaterial03, hat.mMaterial04) =
			(new Material { name = "hat01" }, new Material { name = "hat02" }, new Material { name = "hat03" }, new Material { name = "hat04" });

		// The menu's pieces.
		var logo = Add<localizatedLogo>("Logo");
		GameObject Language(string language)
		{
			var go = Mesh("Logo" + language, logo.gameObject).gameObject;
			// Every language logo starts inactive, so Show lists none of them until a script turns
			// one on.
			go.active = false;
			return go;
		}
		(logo.goEnglish, logo.goSpanish, logo.goFrench, logo.goGerman, logo.goItalian, logo.goDutch) =
			(Language("English"), Language("Spanish"), Language("French"), Language("German"), Language("Italian"), Language("Dutch"));
		(logo.goPortuguese, logo.goChinese, logo.goJapanese, logo.goKorean, logo.goPolish) =
			(Language("Portuguese"), Language("Chinese"), Language("Japanese"), Language("Korean"), Language("Polish"));
		var look = Add<lookAtCameraEditor>("LookAt");
		// If the script calls LookAt with this target, forward becomes (0, 0, -10) minus (10, 0,
		// 0), normalized: (-0.71, 0, -0.71).
		look.transform.position = new Vector3(10, 0, 0);
		look.target = gameCam.transform;
		Add<moveCar>("Car");
		var gallery = Add<nicoAnim>("GalleryCharacter");
		gallery.mAnim = gallery.gameObject.AddComponent<Animation>();
		Add<totalCoinsUnlTextMesh>("CoinsCounter").gameObject.AddComponent<TextMesh>();
	}
}
