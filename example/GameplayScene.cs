// The GameplayScene, as Unity would load it: the scene objects and the prefabs that the game's
// scripts look up or bind, with blank placeholder textures and sounds named after what they show.
using UnityEngine;

public static class GameplayScene
{
	/// <summary>
	/// Live objects (camera, number strip, in-app handler, game handler, game menu) stay in the
	/// scene; each prefab is built and then taken out with Engine.Prefab, so it neither updates nor
	/// collides until a script instantiates it.
	/// </summary>
	public static void Build()
	{
		// The camera is at z -10 and everything else here lies between z -5 and 5, so a smaller z
		// is nearer; Physics.Raycast keeps the nearest collider, which is why screens at -5 take
		// taps before game objects.
		GameObject camera = Obj("Main Camera", null, 0f, 0f, -10f, 1f, 1f, null);
		camera.AddComponent<Camera>();
		AudioSource music = camera.AddComponent<AudioSource>();
		music.clip = Clip("music");
		music.Play();

		GameObject numberStrip = new GameObject("NumberStrip");
		numberStrip.AddComponent<LinkedSpriteManager>().material.mainTexture = Tex("numberstrip");
		// Each frame covers the strip's full width and half its height, white from v 0.5 and black
		// from v 0; CLabelAtlas cuts a frame into ten digit cells, so a white 7 reads from u 0.7,
		// v 0.5.
		numberStrip.AddComponent<SpriteAtlasDataHandler>()._frames = new[]
		{
			Frame("white_numberstrip.png", 0.5f),
			Frame("black_numberstrip.png", 0f)
		};
		GameObject inAppHandler = new GameObject("InAppHandler");
		inAppHandler.AddComponent<InAppHandler>();

		GameObject gameHandler = new GameObject("GameHandler");
		GameHandlerScript gameHandlerScript = gameHandler.AddComponent<GameHandlerScript>();
		GameObject gameMenu = new GameObject("GameMenu");
		GameMenuScript gameMenuScript = gameMenu.AddComponent<GameMenuScript>();
		gameMenuScript._goScreenManagerPrefab = ScreenManagerPrefab();
		gameMenuScript._goSpriteManagerNumberStrip = numberStrip;
		gameMenuScript._goGameHandler = gameHandler;
		gameMenuScript._goInAppHandler = inAppHandler;
		gameMenuScript._audPopUp = Clip("popup");
		gameMenuScript._audOwl1 = Clip("owl1");
		gameMenuScript._audOwl2 = Clip("owl2");
		gameHandlerScript._goGameMenu = gameMenu;
		gameHandlerScript._goPlayerPrefab = PlayerPrefab();
		gameHandlerScript._goBGControllerPrefab = BGControllerPrefab();
	}

	static GameObject PlayerPrefab()
	{
		GameObject player = Obj("Player", null, 0f, 0f, -1f, 1f, 1f, null);
		PlayerScript script = player.AddComponent<PlayerScript>();
		GameObject ball = Obj("Ball", player.transform, 0f, 0f, 0f, 1f, 1f, null);
		// The halves are 0.5 wide at x -0.25 and 0.25, so together they span the ball from x -0.5
		// to 0.5.
		script._goWhite = Half("White", ball, -0.25f);
		script._goBlack = Half("Black", ball, 0.25f);
		script._goLeftEye = Obj("LeftEye", player.transform, -0.2f, 0.15f, -0.1f, 0.2f, 0.2f, "eye_black");
		script._goRightEye = Obj("RightEye", player.transform, 0.2f, 0.15f, -0.1f, 0.2f, 0.2f, "eye_white");
		// Each of these is its own root with a texture named after it, made a prefab at once; none
		// is a child of the player.
		script._goInstructionPrefab = Prefab("Instruction", 0f, -1.5f, -2f, 4f, 1f);
		script._goCountDownPrefab = Prefab("CountDown", 0f, 2f, -2f, 1f, 1f);
		script._goHoldTxtPrefab = Prefab("HoldTxt", -1.5f, 1.5f, 0f, 1.2f, 0.4f);
		script._goLifeBarWhitePrefab = Prefab("LifeBarWhite", -1.5f, 4.2f, -2f, 2.5f, 0.3f);
		script._goLifeBarBlackPrefab = Prefab("LifeBarBlack", 1.5f, 4.2f, -2f, 2.5f, 0.3f);
		// The bars, 2.5 wide at x -1.5 and 1.5, span -2.75 to 2.75 inside this 6 wide background,
		// which at z -1.9 is just farther from the camera than they are.
		script._goLifeBarBgPrefab = Prefab("LifeBarBg", 0f, 4.2f, -1.9f, 6f, 0.4f);
		script._goGameNamePrefab = Prefab("GameName", 0f, 3f, 0f, 4f, 1f);
		// A non-trigger collider is still found by Physics.Raycast for taps, but a trigger contact
		// needs at least one trigger.
		script._goPlayBtnPrefab = Box(Prefab("PlayBtn", -1.5f, -2.5f, 0f, 1.4f, 0.7f), false);
		script._goOptionsBtnPrefab = Box(Prefab("OptionsBtn", 1.5f, -2.5f, 0f, 1.4f, 0.7f), false);
		// Three 0.9 wide buttons 1.8 apart leave 0.9 gaps, so their areas never overlap.
		script._goShopBtnPrefab = Box(Prefab("ShopBtn", -1.8f, -4f, 0f, 0.9f, 0.6f), false);
		script._goGameCenterBtnPrefab = Box(Prefab("GameCenterBtn", 0f, -4f, 0f, 0.9f, 0.6f), false);
		script._goRemoveAdsBtn = Box(Prefab("RemoveAdsBtn", 1.8f, -4f, 0f, 0.9f, 0.6f), false);
		script._goParticleLeftPrefab = Prefab("ParticleLeft", 0f, 0f, 0f, 0.5f, 1f);
		script._goParticleRightPrefab = Prefab("ParticleRight", 0f, 0f, 0f, 0.5f, 1f);
		script._texIllusionBlack = Tex("illusion_black");
		script._texIllusionWhite = Tex("illusion_white");
		script._texEyeWhite = Tex("eye_white");
		script._texEyeBlack = Tex("eye_black");
		script._tex1 = Tex("countdown_1");
		script._tex2 = Tex("countdown_2");
		script._tex3 = Tex("countdown_3");
		script._texGO = Tex("countdown_go");
		script._audPopUp = Clip("popup");
		script._audillusion = Clip("illusion");
		script._audLifeBlink = Clip("life_blink");
		script._audPlayerExplode = Clip("player_explode");
		script._audBubbleExplode = Clip("bubble_explode");
		script._audCountDown = Clip("countdown");
		script._audCountDownGo = Clip("countdown_go");
		script._audTimeUp = Clip("time_up");
		// Engine.Prefab recurses into children, so this call also takes the ball, both halves and
		// the eyes out of the scene.
		return Engine.Prefab(player);
	}

	static GameObject Half(string name, GameObject ball, float x)
	{
		// The texture comes from the name, "White" giving "ball_white"; the trigger collider lets
		// pickups touching a half send OnTriggerEnter.
		GameObject half = Box(Obj(name, ball.transform, x, 0f, 0f, 0.5f, 1f, "ball_" + name.ToLower()), true);
		half.AddComponent<ProgrssbarScript>();
		return half;
	}

	static GameObject BGControllerPrefab()
	{
		GameObject bgController = new GameObject("BGController");
		BGControllerScript script = bgController.AddComponent<BGControllerScript>();
		// Each layer is 10 high to match ParallaxBgScr's default _fHeight of 10; BG at z 5 is
		// farthest, BGTreeW at 3 nearest.
		script._goBGPrefab = Layer("BG", 5f);
		script._goBGTreePrefab = Layer("BGTree", 4f);
		script._goBGTreeWPrefab = Layer("BGTreeW", 3f);
		GameObject patternManager = new GameObject("PatternManager");
		// PatternManagerScript sends these in order, going back to the first after the third.
		patternManager.AddComponent<PatternManagerScript>()._goPatternPrefabs = new[]
		{
			Pattern("LifePattern", Life(Lifetype.BLACK, -1.8f, 0f), Orb(Orbtype.WHITE, 1.5f, 1f)),
			Pattern("OrbPattern", Orb(Orbtype.BLACK, -1.5f, 0f), Orb(Orbtype.WHITE, 1.5f, 0f)),
			Pattern("ObstaclePattern", Obstacle(2.2f, 0f), Orb(Orbtype.BLACK, -1.5f, 1f))
		};
		script._goPatternManagerPrefab = Engine.Prefab(patternManager);
		return Engine.Prefab(bgController);
	}

	static GameObject Layer(string name, float z)
	{
		GameObject layer = Prefab(name, 0f, 0f, z, 6.7f, 10f);
		layer.AddComponent<ParallaxBgScr>();
		return layer;
	}

	static GameObject Pattern(string name, params GameObject[] items)
	{
		// The items' x and y become offsets within the pattern root at the origin;
		// PatternManagerScript later moves the root to _fTopY, carrying them along.
		return Engine.Prefab(Group(new GameObject(name), 0f, items));
	}

	static GameObject Orb(Orbtype type, float x, float y)
	{
		// The enum's name enters the object name, so Orbtype.WHITE gives "OrbWHITE" and, through
		// Pickup, the texture "orbwhite".
		OrbScript orb = Pickup("Orb" + type, x, y, 0.5f).AddComponent<OrbScript>();
		orb._eOrbType = type;
		orb._BlackBlast = Tex("blast_black");
		orb._WhiteBlast = Tex("blast_white");
		return orb.gameObject;
	}

	static GameObject Life(Lifetype type, float x, float y)
	{
		LifeScript life = Pickup("Life" + type, x, y, 0.5f).AddComponent<LifeScript>();
		life._eOrbType = type;
		life._BlackBlast = Tex("blast_black");
		life._WhiteBlast = Tex("blast_white");
		return life.gameObject;
	}

	static GameObject Obstacle(float x, float y)
	{
		return Pickup("Obstacle", x, y, 0.6f).AddComponent<ObstacleScript>().gameObject;
	}

	// A thing of a pattern: a square trigger the ball runs into.
	static GameObject Pickup(string name, float x, float y, float size)
	{
		// By Engine's overlap test, a 0.5 orb touches a ball half (0.5 by 1) once their centres
		// are under 0.5 apart in x and 0.75 in y.
		return Box(Obj(name, null, x, y, 0f, size, size, name.ToLower()), true);
	}

	static GameObject ScreenManagerPrefab()
	{
		// Array order is the screen index, and the pop-up sounds below are set by index, so
		// reordering must change both.
		GameObject[] screens = new[]
		{
			Screen<PauseBtnScript>("PauseBtn", Item("PauseBtnItem", 0f, 4.7f, 0.6f)),
			Screen<PausePopUpScript>("PausePop", Bg("ImgBg"), Item("BtnResume", 0f, 1f, 2f), Item("BtnReplay", 0f, 0f, 2f), Item("BtnHome", 0f, -1f, 2f)),
			Screen<GameOverPop>("GameOverPopUp", Bg("ImgBg", Text("txtBestTime", 0f, 1.5f), Text("TxtMin", -0.5f, 0.5f), Text("TxtSec", 0.5f, 0.5f)),
				Item("BtnHome", -1f, -1.5f, 1.5f), Item("BtnRestart", 1f, -1.5f, 1.5f)),
			Screen<OptionsPop>("OptionScreen", Bg("ImgBg"), Item("BtnMusicOn", -1f, 1f, 1.5f), Item("BtnMusicOff", -1f, 1f, 1.5f),
				Item("BtnSfxOn", 1f, 1f, 1.5f), Item("BtnSfxOff", 1f, 1f, 1.5f), Item("BtnCredits", 0f, -0.5f, 2f), Item("BtnBack", 0f, -2f, 2f)),
			Screen<SaveMeScript>("SaveMePop", Bg("ImgSaveMe", Text("txtLife", 0f, 1f)), Obj("ProgressBarWhite", null, 0f, 0f, 0f, 1f, 1f, "progress_white"),
				Obj("ProgressBarBlack", null, 0f, 0f, 0f, 1f, 1f, "progress_black"), Item("BtnSaveMe", 0f, -1f, 2f)),
			Screen<BuyPopUp>("BuyPopUp", Bg("ImgBg", Text("txtLife", 0f, 2.5f)), Item("BtnBuy1", 0f, 1.5f, 2f), Item("BtnBuy2", 0f, 0.7f, 2f),
				Item("BtnBuy3", 0f, -0.1f, 2f), Item("BtnBuy4", 0f, -0.9f, 2f), Item("BtnBuy5", 0f, -1.7f, 2f), Item("BtnClose", 0f, -2.7f, 2f)),
			Screen<CreditsPopUp>("CreditsPopUp", Bg("ImgBg"), Item("BtnBack", 0f, -2f, 2f))
		};
		AudioClip popUp = Clip("popup");
		// One clip is shared; PauseBtn (0) and SaveMePop (4) get none here.
		screens[1].GetComponent<PausePopUpScript>()._audPopUp = popUp;
		screens[2].GetComponent<GameOverPop>()._audPopUp = popUp;
		screens[3].GetComponent<OptionsPop>()._audPopUp = popUp;
		screens[5].GetComponent<BuyPopUp>()._audPopUp = popUp;
		screens[6].GetComponent<CreditsPopUp>()._audPopUp = popUp;
		GameObject screenManager = new GameObject("ScreenManager");
		screenManager.AddComponent<ScreenManager>()._GUIItmManagerArr = screens;
		return Engine.Prefab(screenManager);
	}

	static GameObject Screen<T>(string name, params GameObject[] children) where T : GUIItemsManager, new()
	{
		// Moving the group to z -5 puts every button of the screen in front of the game objects.
		GameObject screen = Group(new GameObject(name), -5f, children);
		screen.AddComponent<T>();
		return Engine.Prefab(screen);
	}

	static GameObject Bg(string name, params GameObject[] texts)
	{
		// The backdrop is moved 0.1 farther from the camera, taking its texts along, so it lies
		// behind the buttons while texts made at z -0.1 end level with them.
		return Group(Obj(name, null, 0f, 0f, 0f, 5f, 6.5f, name.ToLower()), 0.1f, texts);
	}

	// Children are made where they stand in their group, which is then put in place.
	static GameObject Group(GameObject group, float z, GameObject[] children)
	{
		foreach (GameObject child in children)
		{
			child.transform.parent = group.transform;
		}
		// Only z is set: in a screen, an item made at (0, 1, 0) ends at (0, 1, -5).
		group.transform.position = new Vector3(0f, 0f, z);
		return group;
	}

	static GameObject Item(string name, float x, float y, float width)
	{
		// GUIItem lets GUIItemsManager.Init find the button among its screen's descendants; every
		// button is 0.6 high.
		GameObject item = Box(Obj(name, null, x, y, 0f, width, 0.6f, name.ToLower()), false);
		item.AddComponent<GUIItem>();
		return item;
	}

	static GameObject Text(string name, float x, float y)
	{
		GameObject text = Obj(name, null, x, y, -0.1f, 1f, 1f, null);
		text.AddComponent<GUIText>();
		return text;
	}

	static SpriteAtlasDataHandler.Frame Frame(string name, float v)
	{
		SpriteAtlasDataHandler.Frame frame = new SpriteAtlasDataHandler.Frame();
		frame.name = name;
		frame.uvOffset = new Vector2(0f, v);
		frame.uvSize = new Vector2(1f, 0.5f);
		return frame;
	}

	static GameObject Prefab(string name, float x, float y, float z, float width, float height)
	{
		return Engine.Prefab(Obj(name, null, x, y, z, width, height, name.ToLower()));
	}

	static GameObject Box(GameObject go, bool trigger)
	{
		go.AddComponent<Collider>().isTrigger = trigger;
		return go;
	}

	static GameObject Obj(string name, Transform parent, float x, float y, float z, float width, float height, string texture)
	{
		GameObject go = new GameObject(name);
		// The parent is set first so position and scale are relative to it; with no parent they
		// are world values.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localScale = new Vector3(width, height, 1f);
		if (texture != null)
		{
			go.AddComponent<Renderer>().material.mainTexture = Tex(texture);
		}
		return go;
	}

	static Texture2D Tex(string name)
	{
		Texture2D texture = new Texture2D();
		texture.name = name;
		return texture;
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}
}
