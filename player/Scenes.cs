// The scenes and prefabs that the scripts expect, built in code: just the objects, tags, children, components and field
// values that the scripts look up or use. Art is the stand-in's blank placeholder, named by its path.
using System;
using UnityEngine;

public partial class Player {
	// intPinata order, 0 Star to 11 HighScore.
	static readonly string[] Pinatas = { "Star", "Donkey", "Clowny", "Luchador", "Fayer", "Josue", "JP", "Rob", "Andross", "DrMono", "Koku", "HighScore" };
	/// <summary>
	/// Each name is both the candy prefab's object name and its "Prefabs/NAME" path; CandyGame
	/// loads them in this order into SecondScene.candy, so an index there follows this array.
	/// </summary>
	static readonly string[] Candies = { "Cluster", "LoliP", "Square", "Oval", "Round", "Sugus" };
	// Half a screen above the top centre, 10 units past the near plane, where SetRoot puts CenterRoot; a piñata hangs 12
	// units below it, at the middle of the screen.
	const float CenterY = 12.9f;

	void Register() {
		Host.Scenes["SplashScreen"] = Splash;
		Host.Scenes["MainScene"] = Menu;
		Host.Scenes["MainGame"] = PinataGame;
		Host.Scenes["CandyScene"] = CandyGame;
		Host.Scenes["ScoreScene"] = Score;
		Host.Scenes["Tutorial"] = TutorialScene;
		Host.Scenes["SettingsScene"] = Settings;
		Host.Scenes["Credits"] = CreditsScene;
		// Prefabs are built once, before any scene loads. Host.Prefab takes each one out of the
		// roots, so Load never destroys them and they are never woken or updated; only
		// Instantiate's copies wake. This must follow Host.Reset, which clears both the scene
		// table and the prefab table.
		Prefabs();
	}

	/// <summary>
	/// Root objects join the scene through Host.Add and children only through their parent, so x, y
	/// and z are always the local position.
	/// </summary>
	static GameObject Go(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = null) {
		GameObject g = new GameObject(name);
		if (tag != null)
			g.tag = tag;
		if (parent != null)
			g.transform.parent = parent.transform;
		else
			Host.Add(g);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Without a material path, the material takes the object's name, so the Cluster candy shows
	/// material Cluster in Look.
	/// </summary>
	static void Art(GameObject g, string material = null) {
		g.AddComponent<Renderer>().material = new Material(material ?? g.name);
	}

	/// <summary>
	/// The collider's box is the object's localScale, so Box(p, 2.5, 2.5, 2.5) gives half extents
	/// of 1.25 for both rays and trigger overlaps.
	/// </summary>
	static void Box(GameObject g, float x, float y, float z) {
		g.transform.localScale = new Vector3(x, y, z);
		g.AddComponent<Collider>();
	}

	static Texture2D T(string path) {
		return (Texture2D)Resources.Load(path);
	}

	static Mesh M(string name) {
		return new Mesh { name = name };
	}

	/// <summary>
	/// Clips on one object share one Animation. The first clip added is the one the parameterless
	/// Play starts, and each event fires when the clip's time passes its time in seconds.
	/// </summary>
	static void Clip(GameObject g, string clip, float length, params (float, string)[] events) {
		(g.GetComponent<Animation>() ?? g.AddComponent<Animation>()).AddClip(clip, length,
			Array.ConvertAll(events, e => new AnimationEvent { time = e.Item1, functionName = e.Item2 }));
	}

	// Sound effects: n sources named name1..n (or name alone), with LevelEffectsController.
	static AudioSource[] Sounds(string name, int n, string tag = null, GameObject parent = null) {
		AudioSource[] s = new AudioSource[n];
		for (int i = 0; i < n; i++) {
			// Without a parent, each source is its own scene root, and every one in a set carries
			// the same tag.
			GameObject g = Go(n > 1 ? name + (i + 1) : name, parent: parent, tag: tag);
			s[i] = g.AddComponent<AudioSource>();
			g.AddComponent<LevelEffectsController>().volumenMax = 1;
		}
		return s;
	}

	/// <summary>
	/// The tag doubles as the name: ("hitEffects", 10) makes hitEffects1 to hitEffects10, all
	/// tagged hitEffects.
	/// </summary>
	static void TaggedSounds(params (string, int)[] tags) {
		foreach ((string tag, int n) in tags)
			Sounds(tag, n, tag);
	}

	/// <summary>
	/// With playOnAwake, the source plays when its scene or a clone wakes it, and again each time
	/// it is enabled later.
	/// </summary>
	static void Music(GameObject g) {
		g.AddComponent<AudioSource>().playOnAwake = true;
	}

	/// <summary>
	/// The MainCamera tag is what Camera.main looks up. Its position (0, 1, -10) is the basis of
	/// CenterY and of every screen point that Look reports.
	/// </summary>
	static GameObject Cam() {
		GameObject g = Go("Main Camera", 0, 1, -10, tag: "MainCamera");
		g.AddComponent<Camera>();
		return g;
	}

	static void Transition(string next) {
		GameObject g = Go("SceneTransition");
		g.AddComponent<SceneTransition>().nextLevel = next;
		// The one-second clip puts LoadScene at its start, DestroyAudio halfway and GUIEnable at
		// its end, all sent to SceneTransition, the only script on the object. The event at 0
		// fires on the first frame the clip advances after Play, because Advance counts events at
		// a fresh start time.
		Clip(g, "SceneTransition", 1, (0, "LoadScene"), (0.5f, "DestroyAudio"), (1, "GUIEnable"));
	}

	// A sign in the middle of the view that plays one clip.
	static GameObject Sign(string name, float length, params (float, string)[] events) {
		// At x 0, y 1 the sign lies straight ahead of Cam's camera, in the middle of the screen.
		GameObject g = Go(name, 0, 1, 0);
		Art(g);
		Clip(g, name, length, events);
		return g;
	}

	static GameObject Particles(string name) {
		GameObject g = Go(name);
		Art(g);
		g.AddComponent<CFX_AutoDestructShuriken>();
		// The object returned is the registered prefab itself, not a copy, so fields that are
		// given it point at the prefab.
		Host.Prefab("Prefabs/" + name, g);
		return g;
	}

	// Piñata-NAME hanging y below parent: a box of size, a Lock child except on Star and HighScore, and an inactive
	// ParticleEmitter child for when it breaks.
	static GameObject Pinata(int i, GameObject parent, float y, float size) {
		GameObject p = Go("Pinata-" + Pinatas[i], 0, y, 0, parent);
		Box(p, size, size, size);
		Art(p, "Materials/Pinata-" + Pinatas[i] + "-COL");
		p.AddComponent<Rigidbody>();
		p.AddComponent<PinataController>().intPinata = i;
		if (i != 0 && i != 11)
			Art(Go("Lock", 0, 0, -size / 2, p), "Materials/Lock");
		// It is inactive from the start, so Activate skips it and its children.
		Go("ParticleEmitter", parent: p).AddComponent<ParticleSystem>().gameObject.SetActive(false);
		return p;
	}

	static void SugarRushSounds() {
		GameObject g = Go("SugarRush");
		SugarRush s = g.AddComponent<SugarRush>();
		// Note1 to Note11 and Lost1 to Lost3 are untagged children of SugarRush, reached through
		// its notes and lost arrays.
		s.notes = Sounds("Note", 11, parent: g);
		s.lost = Sounds("Lost", 3, parent: g);
	}

	void Prefabs() {
		for (int i = 0; i < Pinatas.Length; i++) {
			// Each root holds Pivot, which holds Rope and the piñata. MainGUI drives the pivot's
			// MoveController, and MainGUI's roots array names these roots in the order of Pinatas.
			GameObject root = Go("Root" + Pinatas[i]);
			root.AddComponent<RootD>();
			GameObject pivot = Go("Pivot", parent: root);
			pivot.AddComponent<MoveController>();
			GameObject rope = Go("Rope", parent: pivot);
			rope.AddComponent<ConfigurableJoint>();
			// Twelve below the pivot matches CenterY, so a root placed at CenterRoot hangs its
			// piñata near the middle of the screen.
			GameObject p = Pinata(i, pivot, -12, 2.5f);
			p.AddComponent<ConfigurableJoint>();
			p.AddComponent<MeshFilter>().mesh = M("Pinata-" + Pinatas[i]);
			PinataController c = p.GetComponent<PinataController>();
			c.rope = rope;
			c.damage1 = M(Pinatas[i] + "-damage1");
			c.damage2 = M(Pinatas[i] + "-damage2");
			c.damage3 = M(Pinatas[i] + "-damage3");
			Host.Prefab("Prefabs/Root" + Pinatas[i], root);
		}
		foreach (string kid in new[] { "Carmina", "Fidencio" })
			foreach (string state in new[] { "Idle", "Ready" }) {
				// Carmina stands at x -2 and Fidencio at x 2. MainGUI instantiates one Ready and
				// one Idle prefab, so both states of a kid share one place.
				GameObject k = Go(kid + state, kid == "Carmina" ? -2 : 2, -1.7f, 0.3f);
				Box(k, 1.5f, 2.5f, 1);
				Art(k);
				k.AddComponent<CharacterSelect>();
				Host.Prefab("Prefabs/" + kid + state, k);
			}
		GameObject hit = Particles("pinataHit");
		hit.AddComponent<CFX_ShurikenThreadFix>();
		// ConvertAll keeps the order, so fx[0] to fx[4] are Shine, SugarRush, SugarRush2, juices 2
		// and Juices 3, as the fields below take them.
		GameObject[] fx = Array.ConvertAll(new[] { "Shine", "SugarRush", "SugarRush2", "juices 2", "Juices 3" }, Particles);
		for (int k = 1; k <= 2; k++) {
			GameObject kid = Go("Children" + k, tag: "children");
			Box(kid, 1, 2, 1);
			ChildrenController c = kid.AddComponent<ChildrenController>();
			c.limitTime = 0.5f;
			c.particlesShine = fx[0];
			c.particlesSugaRush = fx[1];
			c.particlesSugaRush2 = fx[2];
			c.particlesDroples1 = fx[3];
			c.particlesDroples2 = fx[4];
			c.debriMaterial = new Material("Materials/Debri");
			kid.AddComponent<Billboard>();
			foreach (string pose in new[] { "Idle", "Yumm", "Hit", "Debri" })
				Art(Go(pose, parent: kid));
			Host.Prefab("Prefabs/Children" + k, kid);
		}
		foreach (string n in Candies) {
			GameObject c = Go(n);
			Box(c, 0.6f, 0.6f, 0.6f);
			Art(c);
			c.AddComponent<CandyController>();
			c.AddComponent<ChangeMaterial>();
			Host.Prefab("Prefabs/" + n, c);
		}
		for (int i = 1; i <= 4; i++) {
			// The four pieces are tagged pinata and reuse CandyController, without ChangeMaterial.
			GameObject clay = Go("PinataPice" + i, tag: "pinata");
			Box(clay, 0.6f, 0.6f, 0.6f);
			Art(clay);
			clay.AddComponent<CandyController>();
			Host.Prefab("Prefabs/PinataPice" + i, clay);
		}
		GameObject music = Go("Audio2", tag: "audioGame");
		Music(music);
		music.AddComponent<AudioController>();
		// The prefab is never woken, so it never plays; each copy that Instantiate makes plays
		// when it wakes.
		Host.Prefab("Prefabs/Audio2", music);
	}

	void Splash() {
		Cam();
		Transition("MainScene");
		GameObject plane = Go("Logo", 0, 1, 0);
		Art(plane, "Materials/Splash");
		Go("SplashScreenGUI").AddComponent<SplashScreenGUI>().plane = plane;
		// The menu music, kept from here on until a game starts.
		GameObject music = Go("MenuMusic", tag: "audio");
		Music(music);
		music.AddComponent<AudioController>();
	}

	void Menu() {
		Cam();
		Transition("MainGame");
		string[] backdrop = { "sky", "town", "polySurface1", "polySurface2", "Plane" };
		for (int i = 0; i < backdrop.Length; i++) {
			// Each layer steps 2 right and 3 down, from sky at (-4, 6, 30) to Plane at (4, -6,
			// 30).
			GameObject g = Go(backdrop[i], -4 + 2 * i, 6 - 3 * i, 30);
			Art(g);
			g.AddComponent<BackgroundController>();
		}
		// SetRoot places them in its Start, before MainGUI's.
		Transform[] roots = Array.ConvertAll(new[] { "NextRoot", "PrevRoot", "CenterRoot" }, n => Go(n).AddComponent<SetRoot>().transform);
		TaggedSounds(("steps", 5), ("hiNina", 5), ("hiNino", 5));
		MainGUI gui = Go("MainGUI").AddComponent<MainGUI>();
		// The roots keep ConvertAll's order, so roots[2] is CenterRoot, whose position
		// MainGUI.Start uses and whose name MoveController checks.
		gui.nextRoot = roots[0];
		gui.prevRoot = roots[1];
		gui.centerRoot = roots[2];
		gui.pauseBackgroud = T("GUI/PauseBackground");
		gui.buyMenu = T("GUI/BuyMenu");
	}

	void PinataGame() {
		Cam().AddComponent<CameraController>();
		Transition("MainScene");
		// centerP sits at CenterY and at the depth of 0.3 that CenterY is worked from, where a
		// centred piñata's root hangs.
		GameObject center = Go("centerP", 0, CenterY, 0.3f);
		GameObject victory = Sign("Victory", 2);
		Sign("Ready", 1, (1, "Next")).AddComponent<ReadyController>();
		GameObject timeUp = Sign("TimeUp", 2, (2, "changeGameStatus"));
		// changeGameStatus at the end of TimeUp reaches PinataGameGUI, because Advance sends each
		// event to every script on the clip's object.
		PinataGameGUI gui = timeUp.AddComponent<PinataGameGUI>();
		gui.centerP = center.transform;
		gui.timeUp = timeUp;
		gui.victory = victory;
		gui.woodBar = T("GUI/WoodBar");
		gui.pauseMenu = T("GUI/PauseMenu");
		gui.timeUpMenu = T("GUI/TimeUpMenu");
		gui.pauseBackgroud = T("GUI/PauseBackground");
		GameObject boss = Go("BossMusic");
		BossMusic b = boss.AddComponent<BossMusic>();
		b.bossState = new AudioSource[3];
		for (int i = 0; i < 3; i++) {
			GameObject track = Go("Boss" + (i + 1), parent: boss);
			Music(track);
			b.bossState[i] = track.GetComponent<AudioSource>();
			// Only Boss1 starts enabled, so only it plays on load; enabling Boss2 or Boss3 later
			// plays it through playOnAwake.
			b.bossState[i].enabled = i == 0;
		}
		TaggedSounds(("hitEffects", 10), ("missEffects", 3), ("Finish", 1));
	}

	void CandyGame() {
		// The backdrop is a child of the camera, at local z 10 ahead of it.
		Art(Go("FallingCandies-2", 0, 0, 10, Cam()));
		Transition("MainScene");
		GameObject top = Go("Top", tag: "Top");
		top.AddComponent<Collider>();
		GameObject bottom = Go("Bottom", tag: "Bottom");
		bottom.AddComponent<Collider>();
		SecondScene s = Go("SecondScene").AddComponent<SecondScene>();
		s.edge = top;
		s.edgeBottom = bottom;
		// Resources.Load finds these because Register built the prefabs before any scene load; the
		// cast assumes each path holds a GameObject.
		s.candy = Array.ConvertAll(Candies, n => ((GameObject)Resources.Load("Prefabs/" + n)).transform);
		GameObject over = Sign("GameOver", 2, (2, "ChangeScene"));
		// CandyGameGUI shares the GameOver object, so the ChangeScene event at the clip's end
		// reaches it.
		CandyGameGUI gui = over.AddComponent<CandyGameGUI>();
		gui.gameOver = over;
		gui.candies = T("GUI/Candies");
		gui.candyMultiplier = T("GUI/CandyMultiplier");
		gui.pauseMenu = T("GUI/PauseMenu");
		gui.pauseBackgroud = T("GUI/PauseBackground");
		SugarRushSounds();
		TaggedSounds(("hitEffects", 3), ("hiNina", 3), ("hiNino", 3), ("mmmNina", 4), ("mmmNino", 4), ("sugarRush1", 1), ("sugarRush2", 1));
	}

	void Score() {
		Cam();
		Transition("MainScene");
		Go("ScoreSceneGUI").AddComponent<ScoreSceneGUI>();
	}

	void TutorialScene() {
		GameObject cam = Cam();
		cam.AddComponent<CameraController>();
		// Tutorial is the camera's first clip, so the parameterless Play starts it; SetIns2 at its
		// end reaches every script on the camera.
		Clip(cam, "Tutorial", 2, (2, "SetIns2"));
		Clip(cam, "ScoreAnim", 1);
		GameObject bottom = Go("Bottom", tag: "Bottom");
		bottom.AddComponent<Collider>();
		Tutorial t = cam.AddComponent<Tutorial>();
		t.centerP = Go("centerP", 0, CenterY, 0.3f).transform;
		t.edgeBottom = bottom;
		t.pauseBackgroud = T("GUI/PauseBackground");
		t.faceNormal = T("GUI/Face_Boy");
		t.faceFucked = T("GUI/Face_Boy_Hit");
		t.gameInputMenu = T("GUI/GameInputMenu");
		t.alpha = T("Textures/alpha");
		// Disabled, so Frame never starts it. Once it is enabled, its Start reads Tutorial.score,
		// because the loaded level is named Tutorial.
		cam.AddComponent<ScoreSceneGUI>().enabled = false;
		Transition("MainScene");
		SugarRushSounds();
		TaggedSounds(("hitEffects", 10), ("Effects", 3), ("hiNino", 3), ("mmmNino", 4), ("sugarRush2", 1));
	}

	void Settings() {
		Cam();
		Transition("MainScene");
		GameObject g = Go("FXSample");
		SettingsGUI s = g.AddComponent<SettingsGUI>();
		// The AudioSource shares FXSample with SettingsGUI and has no playOnAwake, so it sounds
		// only when played.
		g.AddComponent<AudioSource>();
		s.resetMenu = T("GUI/ResetMenu");
		s.gameInputMenu = T("GUI/GameInputMenu");
		s.pauseBackgroud = T("GUI/PauseBackground");
		s.exitTutorial = T("GUI/ExitTutorial");
		s.settingsTexture = T("GUI/Settings");
		s.FXAll = T("GUI/FXAll");
		s.musicAll = T("GUI/MusicAll");
	}

	// The five letters are the developers' piñatas, each hanging below a holder that CreditsController moves.
	void CreditsScene() {
		Cam();
		Transition("MainScene");
		TaggedSounds(("hitEffects", 10));
		CreditsController c = Go("CreditsController").AddComponent<CreditsController>();
		c.creditP = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Indexes 4 to 8 give holders CreditFayer to CreditAndross. Each piñata hangs 11 below
			// at size 1.2, keeps its Lock and gets its own AudioSource.
			c.creditP[i] = Go("Credit" + Pinatas[4 + i]);
			Pinata(4 + i, c.creditP[i], -11, 1.2f).AddComponent<AudioSource>();
		}
		c.background = T("GUI/CreditsBackground");
		c.haikuLogo = T("GUI/Logo");
	}
}
