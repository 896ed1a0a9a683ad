// The scenes that the engine would load, as data built in code: objects, components and inspector values.
// The art is missing: textures are blank rectangles and sounds are named clips.
using UnityEngine;

public static class Scenes {

	public static void Register() {
		// Host.Reset clears neither Scenes nor Assets, so after the first call this returns at
		// once and the prefabs below are built only once.
		if (Host.Scenes.Count > 0) return;
		// Host.Load runs a builder after clearing the old scene and only then wakes and starts its
		// behaviours, so MenuManager.Start can find these textures by name through
		// GUIUtils.FindAndFit.
		Host.Scenes["menunew"] = () => {
			new GameObject("MenuManager").AddComponent<MenuManager>();
			// Positions are viewport units and sizes are pixels on the 1280x800 page: play sits at
			// 0.4*1280=512, 0.55*800=440 with size 256x96, which FindAndFit leaves unchanged while
			// Screen is 1280x800.
			Texture("play", 0.4f, 0.55f, 256, 96);
			Texture("classic", 0.4f, 0.35f, 256, 96);
			Texture("settings", 0.3f, 0.1f, 96, 96);
			Texture("store", 0.6f, 0.1f, 96, 96);
		};
		Host.Scenes["InGame"] = () => Game(false);
		Host.Scenes["classicmode"] = () => Game(true);
		Host.Scenes["LevelComplete"] = ResultsPage;
		// Buttons start off screen and slide in.
		Host.Scenes["settingsnew"] = () => {
			new GameObject("settingsnew").AddComponent<settingsnew>();
			Texture("settingsdummy", 0, 0, 1280, 800);
			// x 1.2 puts the left edge at 1.2*1280=1536 pixels, past the right edge, so Host.Show
			// lists none of these until they move.
			Texture("settingstitle", 1.2f, 0.7f, 400, 100);
			Texture("igm", 1.2f, 0.5f, 300, 100);
			Texture("home", 1.2f, 0.3f, 100, 100);
			Texture("soundoff", 1.2f, 0.3f, 100, 100);
		};
		Host.Scenes["storenew"] = () => {
			new GameObject("storenew").AddComponent<storenew>();
			Texture("settingsdummy", 0, 0, 1280, 800);
			// y -1 puts the board's bottom at -800, and with height 420 its top is still at -380,
			// below the screen.
			Texture("storeboard", 0.1f, -1, 1000, 420);
			Texture("storetitle", 0.3f, 1.2f, 500, 120);
			Texture("noadsboard", 0.1f, -1, 500, 200);
			Texture("buy1", 1.2f, 0.3f, 150, 80);
			Texture("buy2", 1.2f, 0.3f, 150, 80);
			Texture("home", 1.2f, 0.85f, 90, 90);
		};
		Host.Scenes["testing"] = () => {
			MainCamera();
			// This second camera is untagged, so Camera.main still gives the Main Camera.
			Place("Camera").AddComponent<Camera>();
			new GameObject("testing").AddComponent<testing>();
		};

		// Prefabs: Resources.Load returns them, Instantiate puts copies in the scene.
		Camera prefabCamera = Host.Keep(new GameObject("SlowCamera")).AddComponent<Camera>();
		// The apple prefabs point camSlow at a camera kept out of the scene; clones copy
		// components member by member, so they keep pointing at that same camera.
		Asset(Apple("headApple", null, prefabCamera));
		Asset(Apple("headAppleD", null, prefabCamera));
		GameObject arrow = new GameObject("arr");
		arrow.AddComponent<Rigidbody>();
		// Host.Hit clones "arr" and passes its Collider to OnTriggerEnter, so the prefab needs
		// one.
		arrow.AddComponent<Collider>();
		Asset(arrow);
		Asset(new GameObject("arrMe")).AddComponent<Rigidbody>();
		foreach (string effect in new[] { "AppleEffect", "AppleEffectPr" }) {
			// Asset returns the prefab itself, so the components added afterwards belong to the
			// stored asset.
			GameObject g = Asset(new GameObject(effect));
			g.AddComponent<NcParticleSystem>();
			g.AddComponent<HandleEffect>();
		}
		Asset(new GameObject("bottleBlast_brown"));
		// These names give AudioClips from Resources.Load, not GameObjects.
		foreach (string sound in new[] { "HitApple", "Click", "LEVELFAIL2" }) Host.Assets[sound] = Clip(sound);
	}

	// InGame and classicmode: Level1 holds the distance mode's apple, the other levels wait inactive.
	static void Game(bool classic) {
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		new GameObject("GameController").AddComponent<GameController>();
		Place("Player");
		MainCamera();
		// Not tagged, so Camera.main stays the Main Camera; the apples and the goal get this one
		// as camSlow.
		Camera slow = Place("SlowCamera", null, 0, 2, 5).AddComponent<Camera>();
		Place("Score", Place("ScoreClip").transform).AddComponent<TextMesh>();
		GameObject sounds = Place("soundclipps");
		sounds.AddComponent<AudioSource>();
		soundcontroller sc = sounds.AddComponent<soundcontroller>();
		sc.menumiddle = Clip("menumiddle");
		sc.levelcompletesound = Clip("levelcomplete");
		sc.levelfailsound = Clip("levelfail");
		sc.bowpullsound = Clip("bowpull");
		sc.bowreleasesound = Clip("bowrelease");
		sc.arrowhitsound = Clip("arrowhit");
		sc.bottleblastsound = Clip("bottleblast");
		sc.potblast = Clip("potblast");
		GameObject music = Place("soundBG");
		music.AddComponent<AudioSource>();
		music.AddComponent<soundcontrollerBG>().soundbg = Clip("soundbg");

		// headApple has no parent, so this is its world position.
		manager.headApple = Apple("headApple", null, slow);
		manager.headApple.transform.position = new Vector3(0, 7.3f, 20);
		manager.lv = new GameObject[25];
		for (int i = 0; i < 25; i++) {
			manager.lv[i] = Place("Level" + (i + 1), null, 0, 0, 20);
			// Only Level1 starts active; an inactive level also hides its apples, since
			// activeInHierarchy checks the parents, so GameObject.Find and the frame loop skip
			// them.
			manager.lv[i].SetActive(i == 0);
			// Apple j lands at local (j, 7.3, 0), so in world (j, 7.3, 20) under the level at z
			// 20, e.g. apple2 at (2, 7.3, 20).
			for (int j = 1; j <= 6; j++) Apple("apple" + j, manager.lv[i].transform, slow).transform.localPosition = new Vector3(j, 7.3f, 0);
		}
		manager.theme1 = Place("theme1");
		manager.theme2 = Place("theme2");
		manager.helppop = Texture("help", 0, 0, 0, 0);
		manager.pauseGui = Texture("pause", 0.9f, 0.88f, 64, 64);
		manager.noOfArrow = Texture("arrowhint", 0, 0, 0, 0);
		manager.noOfArrow.gameObject.SetActive(false);
		manager.levelFail = Texture("levelfail", 0.2f, 0.2f, 768, 480).gameObject;
		manager.levelFail.SetActive(false);
		manager.pauseObj = Texture("pausepopup", 0.2f, 0.2f, 768, 480).gameObject;
		manager.pauseObj.SetActive(false);

		TargetAimScript goal = Place("Goal", null, 0, 5, 30).AddComponent<TargetAimScript>();
		goal.camSlow = slow;
		// The trigger collider makes Host.Hit call OnTriggerEnter on Goal's scripts.
		goal.gameObject.AddComponent<SphereCollider>().isTrigger = true;
		// Makes 24 children, split1 to split24, each with a kinematic Rigidbody, all at Goal's
		// position (0, 5, 30).
		for (int i = 1; i < 25; i++) Place("split" + i, goal.transform).AddComponent<Rigidbody>().isKinematic = true;
		foreach (string name in new[] { "jar", "fan" }) {
			// jar goes at x -3 and fan at x 3; their Collider is not a trigger, so Host.Hit sends
			// them OnCollisionEnter with a Collision holding the arrow.
			GameObject g = Place(name, null, name == "jar" ? -3 : 3, 4, 25);
			g.AddComponent<Collider>();
			g.AddComponent<bottleBlastScript>();
		}
		if (classic) {
			Texture("Nextlevel", 1, 0.1f, 340, 77);
			Place("Distance", null, 0.05f, 0.9f).AddComponent<GUIText>();
			Place("DistanceAnim").AddComponent<GUIText>();
		}
	}

	// The tweened buttons start off screen; Start sizes them all.
	static void ResultsPage() {
		LevelComplete page = new GameObject("LevelComplete").AddComponent<LevelComplete>();
		// x 1 puts the left edge at 1280 pixels, just off the right side of the screen.
		page.playGui = Texture("play", 1, 0.03f, 0, 0);
		page.homeGui2 = Texture("home", 1, 0.83f, 0, 0);
		page.achGui = Texture("achievements", 0, 0, 0, 0);
		page.lidGui = Texture("leaderboard", 0, 0, 0, 0);
		page.moreGui = Texture("moregames", 0, 0, 0, 0);
		page.sharGui = Texture("share", 0, 0, 0, 0);
		page.boardGui = Texture("board", 0, 0, 0, 0);
		page.titlComGui = Texture("complete", 0, 0, 0, 0);
		page.titlWinGui = Texture("win", 0, 0, 0, 0);
		page.runrun3d2Gui = Texture("runrun3d2", 0.05f, -1, 0, 0);
		page.gskin = new GUISkin();
		MainCamera();
	}

	static GameObject Place(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		// The parent is set before the local position, so x, y and z are relative to the parent;
		// the other order would make them world coordinates, since the parent setter keeps the
		// world position.
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GUITexture Texture(string name, float x, float y, float width, float height) {
		// The inset starts at 0,0, so the texture's bottom-left corner is at the placed position.
		GUITexture texture = Place(name, null, x, y).AddComponent<GUITexture>();
		texture.pixelInset = new Rect(0, 0, width, height);
		return texture;
	}

	static void MainCamera() {
		GameObject camera = Place("Main Camera", null, 0, 2, -5);
		// Camera.main looks only for an active object tagged MainCamera with an enabled Camera;
		// GameController.Start reads it.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
	}

	static GameObject Apple(string name, Transform parent, Camera slow) {
		GameObject apple = Place(name, parent);
		// A trigger collider, so Host.Hit sends OnTriggerEnter rather than OnCollisionEnter.
		apple.AddComponent<Collider>().isTrigger = true;
		apple.AddComponent<TargetAimScriptMe>().camSlow = slow;
		return apple;
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static GameObject Asset(GameObject prefab) {
		// Keep takes the prefab out of the scene list, so it gets no Update, is not found by
		// GameObject.Find and survives scene loads, which kill only listed objects; a second asset
		// of the same name replaces the first.
		Host.Assets[prefab.name] = Host.Keep(prefab);
		return prefab;
	}
}
