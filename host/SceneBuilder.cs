// The two scenes, built in code as the scene files would hold them: the
// boot scene with LoadControl, and MainScene with the cameras, the NGUI screens, the game loop,
// the board and the effects. Only what the code reads is built; art is blank.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds both scenes entirely in code and keeps in static fields the references the host reaches
/// afterwards. These statics are overwritten on each BuildMain call, so after a rebuild they point
/// at the newest objects.
/// </summary>
public static class SceneBuilder
{
	// What the host needs to reach after the build.
	public static MenuControl Menu;
	public static GameLoop Gl;
	public static Camera GameCam;
	/// <summary>
	/// Copied into mc.godMode when BuildMain runs, so it must be set before that call. Changing it
	/// afterwards does not reach the menu already built.
	/// </summary>
	public static bool GodMode;
	/// <summary>UIInput change callbacks, as the scene wires them (NGUI's onChange).</summary>
	public static readonly Dictionary<UIInput, Action<string>> InputCallbacks = new Dictionary<UIInput, Action<string>>();

	/// <summary>
	/// The boot scene is a camera plus a Canvas holding LoadControl. Its two Text labels are looked
	/// up under the Canvas by name through Kit.Child, so they rely on the names LoadingLabel and
	/// PercentLabel.
	/// </summary>
	public static void BuildBoot()
	{
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		Camera c = cam.AddComponent<Camera>();
		c.orthographic = true;
		// An orthographic size is half the view's height, so 5 gives a view 10 units tall. The
		// camera sits at z = -10, so objects at z = 0 are in front of it.
		c.orthographicSize = 5f;
		cam.transform.position = new Vector3(0f, 0f, -10f);

		GameObject canvas = new GameObject("Canvas");
		GameObject lc = Kit.Obj("LoadControl", canvas);
		LoadControl load = lc.AddComponent<LoadControl>();
		load.theLabel = Kit.Child<Text>(canvas, "LoadingLabel");
		load.percentLabel = Kit.Child<Text>(canvas, "PercentLabel");
	}

	public static void BuildMain()
	{
		// Each MakeInput call adds an entry here. Clearing first stops a rebuilt scene from
		// keeping callbacks for the inputs of an earlier build.
		InputCallbacks.Clear();

		// MenuControl comes first, so its Start (init, which hides the screens) runs before the others'.
		GameObject mcGO = new GameObject("MenuControl");
		MenuControl mc = mcGO.AddComponent<MenuControl>();
		Menu = mc;
		mc.godMode = GodMode;
		// RequestParameters is added to the same GameObject as MenuControl rather than to a child.
		mc.rp = mcGO.AddComponent<RequestParameters>();

		// ---- cameras ----
		GameObject bgCamGO = new GameObject("Background Camera");
		Camera bgCam = bgCamGO.AddComponent<Camera>();
		bgCam.orthographic = true;
		mc.backgroundCam = bgCam;

		GameObject camGO = new GameObject("Main Camera");
		// The MainCamera tag is what Unity's Camera.main looks up. It uses the same size and
		// position as the boot camera, so the board math below holds for both.
		camGO.tag = "MainCamera";
		Camera cam = camGO.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = 5f;
		camGO.transform.position = new Vector3(0f, 0f, -10f);
		mc.mainCam = cam;
		GameCam = cam;

		GameObject uiRoot = new GameObject("UI Root");
		mc.theUIRoot = uiRoot.AddComponent<UIRoot>();
		GameObject nguiCamGO = Kit.Obj("Camera", uiRoot);
		Camera nguiCam = nguiCamGO.AddComponent<Camera>();
		nguiCamGO.AddComponent<HostInput>();
		nguiCam.orthographic = true;
		// A size of 1 makes the NGUI camera's view 2 units tall, separate from the 10-unit game
		// view.
		nguiCam.orthographicSize = 1f;
		mc.nguiCam = nguiCam;

		// ---- the game loop, the board and the effects ----
		GameObject glGO = new GameObject("GameLoop");
		GameLoop gl = glGO.AddComponent<GameLoop>();
		Gl = gl;
		mc.gl = gl;
		gl.menuC = mc;
		gl.trackingCam = cam;

		GameObject acGO = new GameObject("AudioController");
		AudioController ac = acGO.AddComponent<AudioController>();
		ac.mainCam = cam;
		// A single MutedIcon object under the UI root is the only off button handed to the
		// AudioController.
		ac.offButtons = new[] { Kit.Obj("MutedIcon", uiRoot) };
		Kit.Fill(ac);
		gl.ac = ac;

		// The board: LevelDrawing's object is the parent of every tile. Its corner sits at the
		// bottom left of the camera's 4:3 view, so the 20x15 grid of 2/3-unit tiles fills it.
		GameObject board = Kit.Obj("LevelDrawing", glGO);
		// Worked numbers: 20 tiles × 2/3 = 13.33 units wide, and 15 × 2/3 = 10 units tall. Half of
		// those is 6.67 and 5, so placing the corner at (-20/3, -5) centres the grid on the camera
		// at x = 0, y = 0.
		board.transform.localPosition = new Vector3(-20f / 3f, -5f, 0f);
		LevelDrawing ld = board.AddComponent<LevelDrawing>();
		ld.gl = gl;
		gl.ld = ld;
		GameObject wtGO = Kit.Obj("WireTracer", board);
		// The WireTracer is a child of the board at half scale in x and y, so anything it places
		// under itself is halved too.
		wtGO.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		ld.wt = wtGO.AddComponent<WireTracer>();
		Kit.Fill(ld.wt);
		ld.st = Kit.Obj("SpectrometerTracer", board).AddComponent<SpectrometerTracer>();
		Kit.Fill(ld.st);
		Kit.Fill(ld, "lm", "atSTMs", "sbGroups", "currentInfo", "currentInfoSTM", "allTheGuns", "allTheSpikes", "starBlockerList", "theSTMChasers");
		gl.SwitchAOnLayer = Kit.Obj("SwitchAOnLayer", board);
		gl.SwitchAOffLayer = Kit.Obj("SwitchAOffLayer", board);
		// The path marker is one unit nearer the camera than the board at z = 0, so it draws in
		// front of the tiles. It starts hidden.
		gl.pathMarker = Kit.Obj("PathMarker", glGO, 0f, 0f, -1f);
		gl.pathMarker.AddComponent<SpriteRenderer>();
		gl.pathMarker.SetActive(false);
		gl.electronPrefab = Prefabs.MovingElectron;
		// Every spike sprite and line material is blank, so the game logic that swaps them runs
		// without any art.
		gl.spikeOn = Kit.BlankSprite("spikeOn");
		gl.spikeMed = Kit.BlankSprite("spikeMed");
		gl.spikeOff = Kit.BlankSprite("spikeOff");
		gl.lineMaterialDim = Kit.BlankTexture();
		gl.lineMaterialBright = Kit.BlankTexture();
		gl.lineMaterialExcited = Kit.BlankTexture();
		gl.lineMaterialMuon = Kit.BlankTexture();
		Lessons.Wire(gl);

		GameObject meterGO = Kit.Obj("MeterControl", glGO);
		MeterControl meter = meterGO.AddComponent<MeterControl>();
		meter.gl = gl;
		Kit.Fill(meter);
		gl.theMeter = meter;

		GameObject stmTrailGO = Kit.Obj("STMparticles", glGO);
		stmTrailGO.AddComponent<ParticleSystem>();
		gl.stmTrail = stmTrailGO.AddComponent<STMparticles>();

		GameObject twGO = Kit.Obj("TouchWalls", glGO);
		TouchWalls tw = twGO.AddComponent<TouchWalls>();
		tw.q0 = QuickParticleObj(twGO, "p0");
		tw.q1 = QuickParticleObj(twGO, "p1");
		// p0 and p1 are the same GameObjects that carry q0 and q1, not separate objects.
		tw.p0 = tw.q0.gameObject;
		tw.p1 = tw.q1.gameObject;
		Kit.Fill(tw);
		gl.tw = tw;

		GameObject attrGO = Kit.Obj("AttractorIssue", glGO);
		attrGO.AddComponent<ParticleSystem>();
		gl.theAttractor = Kit.AddFilled<AttractorIssue>(attrGO, "p", "particles");

		GameObject arrowGO = Kit.Obj("ArrowControl", uiRoot);
		ArrowControl arrows = arrowGO.AddComponent<ArrowControl>();
		arrows.gl = gl;
		arrows.arrowList = new List<ArrowAtom>();
		// The four ArrowAtom children, Arrow0 to Arrow3, go into arrowList before Kit.Fill runs on
		// the ArrowControl.
		for (int i = 0; i < 4; i++) arrows.arrowList.Add(Kit.AddFilled<ArrowAtom>(Kit.Obj("Arrow" + i, arrowGO)));
		Kit.Fill(arrows);
		gl.arrowControl = arrows;

		GameObject edGO = Kit.Obj("ExplodingDeath", glGO);
		gl.explodingDeath = Kit.AddFilled<ExplodingDeath>(edGO);

		// ---- the background particle fields ----
		GameObject bfGO = new GameObject("BackFactory");
		BackFactory bf = bfGO.AddComponent<BackFactory>();
		// Both background particle systems point back to the same factory, and each starts with
		// alpha and size set to 1.
		bf.bps1 = BackParticles(bfGO, "BackParticles1", bf);
		bf.bps2 = BackParticles(bfGO, "BackParticles2", bf);
		mc.theBFactory = bf;

		// ---- NGUI screens ----
		mc.sunbeamsGO = Kit.Obj("Sunbeams", uiRoot);

		// The button and label names become child object names under TitleMenu.
		GameObject title = Kit.Obj("TitleMenu", uiRoot);
		Kit.Label(title, "TitleLabel", "Title");
		Kit.Button(title, "PlayButton", "Play");
		Kit.Button(title, "AboutButton", "About");
		Kit.Button(title, "ServerButton", "Server Levels");
		Kit.Button(title, "MuteButton", "Sound");
		mc.titleMenu = title;

		GameObject about = Kit.Obj("AboutMenu", uiRoot);
		Kit.Label(about, "AboutText", "About this game");
		Kit.Button(about, "MoreInfoButton", "More Info");
		Kit.Button(about, "BackButton", "Back");
		mc.aboutMenu = about;

		GameObject winComplete = Kit.Obj("WinCompleteMenu", uiRoot);
		Kit.Label(winComplete, "WinCompleteText", "You finished every level!");
		mc.winCompleteMenu = winComplete;

		GameObject maxMenu = Kit.Obj("MaxMenu", uiRoot);
		OrbController oc = maxMenu.AddComponent<OrbController>();
		oc.mc = mc;
		// The OrbController sits on the MaxMenu object itself, so its whole-screen reference is
		// its own GameObject.
		oc.myWholeScreen = maxMenu;
		Kit.Fill(oc);
		mc.maxMenu = maxMenu;
		mc.maxController = oc;

		GameObject minMenu = Kit.Obj("MinMenu", uiRoot);
		MinMaker mm = minMenu.AddComponent<MinMaker>();
		mm.mc = mc;
		mm.myWholeScreen = minMenu;
		// This is the first of two TrashControl instances. This one under MinMenu is linked
		// through mm, while the one in BuildList is linked through flc. Each sets only one of
		// those fields by hand and passes the other name to Kit.Fill.
		TrashControl mmTrash = Kit.Obj("TrashControl", minMenu).AddComponent<TrashControl>();
		mmTrash.mm = mm;
		Kit.Fill(mmTrash, "flc");
		mm.tc = mmTrash;
		Kit.Fill(mm, "oc");
		mc.minMenu = minMenu;
		mc.minController = mm;

		mc.innerMenu = Kit.Obj("InnerMenu", uiRoot);

		GameObject menuBar = Kit.Obj("MenuBar", uiRoot);
		Kit.Button(menuBar, "HomeButton", "Home");
		mc.menuBar = menuBar;

		GameObject popUp = Kit.Obj("PopUpScreen", uiRoot);
		Kit.Label(popUp, "PopUpText", "Clear all progress?");
		Kit.Button(popUp, "YesButton", "Yes");
		Kit.Button(popUp, "NoButton", "No");
		mc.popUpScreen = popUp;

		// UnlockedBar leaves its object inactive, so this bar stays hidden until something
		// activates it.
		mc.unlockedScreen = UnlockedBar(uiRoot, "UnlockedScreen", "All levels unlocked!");

		// Won menu with the WonScreen inside it.
		GameObject wonMenu = Kit.Obj("WonMenu", uiRoot);
		WonScreen won = Kit.Obj("WonScreen", wonMenu).AddComponent<WonScreen>();
		won.menuC = mc;
		Kit.Fill(won, "starHolder");
		// The Onward caption is placed on won.onwardButton, which nothing above assigns by hand.
		Kit.Label(won.onwardButton, "Label", "Onward");
		mc.wonMenu = wonMenu;
		mc.wonDude = won;

		mc.lmc = LevelMenu(uiRoot, "LevelMenuC", gl, false);
		// Only the second level menu is built with named = true. That gives it the Code and second
		// Edit buttons plus the full and partial name holders.
		mc.lmcW = LevelMenu(uiRoot, "LevelMenuCW", gl, true);

		BuildList(mc, uiRoot, ld);

		// Editor, share and load screens.
		GameObject edScreen = Kit.Obj("EditorControl", uiRoot);
		// All three screen components are created before any wiring because they refer to each
		// other: ec holds ss and ls, and both of those hold ec.
		EditorControl ec = edScreen.AddComponent<EditorControl>();
		GameObject shareGO = Kit.Obj("ShareScreen", uiRoot);
		ShareScreen ss = shareGO.AddComponent<ShareScreen>();
		GameObject loadGO = Kit.Obj("LoadScreen", uiRoot);
		LoadScreen ls = loadGO.AddComponent<LoadScreen>();

		ec.ld = ld;
		ec.ss = ss;
		ec.ls = ls;
		ec.theAtlas = Prefabs.Atlas;
		// Over every screen: the load screen and the server page flash it too (loadHit).
		ec.invalidBar = UnlockedBar(uiRoot, "InvalidBar");
		// UnlockedBar was called without text, so the label starts empty and gets its message
		// here.
		ec.invalidBar.labelIs.text = "Invalid level code";
		ec.theScrollView = Kit.Obj("ScrollView", edScreen);
		ec.pickerHolder = Kit.Obj("PickerHolder", ec.theScrollView).transform;
		ec.highlight = Kit.Obj("highlight", ec.pickerHolder.gameObject);
		ec.highlight.AddComponent<UISprite>();
		ec.tileHolder = Kit.Obj("TileHolder", edScreen);
		ec.hoverTile = Kit.Obj("HoverTile", board);
		ec.catLabel = Kit.Label(edScreen, "CatLabel", "");
		// Each lambda captures ec and is stored in InputCallbacks under the new UIInput. The out
		// argument fills the matching label field in the same call.
		ec.titleInput = MakeInput(edScreen, "TitleInput", out ec.titleLabel, s => ec.titleChanged(s));
		ec.hintInput = MakeInput(edScreen, "HintInput", out ec.hintLabel, s => ec.hintChanged(s));
		ec.authorInput = MakeInput(edScreen, "AuthorInput", out ec.authorLabel, s => ec.authorChanged(s));
		ec.preHint = Kit.Label(edScreen, "PreHint", "");
		Kit.Fill(ec);
		mc.editorScreen = ec;

		ss.ec = ec;
		ss.mc = mc;
		ss.copyBar = UnlockedBar(shareGO, "CopyBar");
		// editLong and editLink are called without the changed text; only the load screen's
		// finishPaste below receives it.
		ss.theCurrentInput = MakeInput(shareGO, "ShareCodeInput", out ss.theCurrentLevel, s => ss.editLong());
		ss.bitlyInput = MakeInput(shareGO, "ShareLinkInput", out ss.bitlyLabel, s => ss.editLink());
		Kit.Fill(ss);
		mc.shareScreen = ss;

		ls.ec = ec;
		ls.mc = mc;
		ls.theCurrentInput = MakeInput(loadGO, "LoadInput", out ls.theCurrentLevel, s => ls.finishPaste(s));
		Kit.Fill(ls);
		mc.loadScreen = ls;

		// Server list loading screen.
		GameObject scGO = Kit.Obj("ServerControl", uiRoot);
		ServerControl sc = scGO.AddComponent<ServerControl>();
		sc.gl = gl;
		// The loading and error screens are children of the ServerControl object, each with a
		// fixed message label.
		sc.loadingScreen = Kit.Obj("LoadingScreen", scGO);
		Kit.Label(sc.loadingScreen, "LoadingText", "Loading levels...");
		sc.errorScreen = Kit.Obj("ErrorScreen", scGO);
		Kit.Label(sc.errorScreen, "ErrorText", "Could not reach the level server.");
		Kit.Fill(sc, "fakeJSON");
		mc.sc = sc;

		// Survey.
		GameObject qsGO = Kit.Obj("QuestionScreen", uiRoot);
		QuestionScreen qs = qsGO.AddComponent<QuestionScreen>();
		string[] choices = { "student", "teacher", "other" };
		// The array is sized from choices, and the loop fills index i with the checkbox for
		// choices[i]. Adding a choice string therefore adds a checkbox and a slot together.
		qs.cbt = new CheckBoxThing[choices.Length];
		for (int i = 0; i < choices.Length; i++) {
			CheckBoxThing cb = Kit.Obj("CheckBox_" + choices[i], qsGO).AddComponent<CheckBoxThing>();
			cb.qs = qs;
			cb.myEnum = choices[i];
			Kit.Fill(cb);
			qs.cbt[i] = cb;
		}
		Kit.Fill(qs);
		mc.qs = qs;

		// The Kit.Fill call on MenuControl comes last, after every one of its fields set by hand
		// above.
		Kit.Fill(mc, "playedList_basic", "playedList_challenge", "wonScreenIs", "invalidScreen", "extraButton");
	}

	/// <summary>
	/// The ParticleSystem goes on the same object as the QuickParticle, and myPS refers to it.
	/// </summary>
	static QuickParticle QuickParticleObj(GameObject parent, string name)
	{
		GameObject g = Kit.Obj(name, parent);
		QuickParticle q = g.AddComponent<QuickParticle>();
		q.myPS = g.AddComponent<ParticleSystem>();
		return q;
	}

	static BackParticleSystem BackParticles(GameObject parent, string name, BackFactory bf)
	{
		GameObject g = Kit.Obj(name, parent);
		g.AddComponent<ParticleSystem>();
		BackParticleSystem b = g.AddComponent<BackParticleSystem>();
		b.theBFactory = bf;
		b.myAlpha = 1f;
		b.mySize = 1f;
		return b;
	}

	/// <summary>
	/// text defaults to empty; the label is a child named Label and the sprite a child named
	/// Sprite. The object is deactivated before it is returned, so every bar built here starts
	/// hidden.
	/// </summary>
	static UnlockedScreen UnlockedBar(GameObject parent, string name, string text = "")
	{
		GameObject g = Kit.Obj(name, parent);
		UnlockedScreen u = g.AddComponent<UnlockedScreen>();
		u.labelIs = Kit.Label(g, "Label", text);
		u.spriteIs = Kit.Child<UISprite>(g, "Sprite");
		g.SetActive(false);
		return u;
	}

	static UIInput MakeInput(GameObject parent, string name, out UILabel label, Action<string> onChange)
	{
		GameObject g = Kit.Obj(name, parent);
		// The BoxCollider is added before the UIInput on the same object. If the same UIInput were
		// registered again, the dictionary write would replace its earlier callback.
		g.AddComponent<BoxCollider>();
		UIInput input = g.AddComponent<UIInput>();
		label = Kit.Label(g, "Label", "");
		input.label = label;
		InputCallbacks[input] = onChange;
		return input;
	}

	/// <summary>
	/// named chooses whether the extra buttons and name holders are built. Every other button is
	/// made for both variants, and Kit.Fill runs last.
	/// </summary>
	static LevelMenuC LevelMenu(GameObject uiRoot, string name, GameLoop gl, bool named)
	{
		GameObject g = Kit.Obj(name, uiRoot);
		LevelMenuC l = g.AddComponent<LevelMenuC>();
		l.gl = gl;
		l.parentGO = g;
		l.extrasGO = Kit.Obj("Extras", g);
		l.b1 = MenuButton(g, "HomeButton", "Home");
		l.b2 = MenuButton(g, "RestartButton", "Restart");
		l.bNext = MenuButton(g, "NextButton", "Next");
		l.bPrev = MenuButton(g, "PrevButton", "Prev");
		l.b5 = MenuButton(l.extrasGO, "ListButton", "Levels");
		l.b6 = MenuButton(l.extrasGO, "MuteButton", "Sound");
		l.bEdit = MenuButton(l.extrasGO, "EditButton", "Edit");
		l.bShare = MenuButton(l.extrasGO, "ShareButton", "Share");
		if (named) {
			l.b7 = MenuButton(l.extrasGO, "CodeButton", "Code");
			l.bEdit2 = MenuButton(l.extrasGO, "EditButton2", "Edit");
			l.fullNameHolder = Kit.Obj("FullName", g);
			Kit.Label(l.fullNameHolder, "Label", "");
			l.partialNameHolder = Kit.Obj("PartialName", g);
			Kit.Label(l.partialNameHolder, "Label", "");
		}
		// The Next and Prev sprites are read from the same objects whose BoxColliders MenuButton
		// returned.
		l.nextSprite = l.bNext.GetComponent<UISprite>();
		l.prevSprite = l.bPrev.GetComponent<UISprite>();
		// The More button has no caption, and its sprite name is set right after it is made.
		l.moreSprite = MenuButton(g, "MoreButton", null).GetComponent<UISprite>();
		l.moreSprite.spriteName = "expand_button";
		l.screenOverlay = Kit.Obj("ScreenOverlay", g);
		l.screenOverlay.SetActive(false);
		Kit.Fill(l);
		return l;
	}

	/// <summary>
	/// MenuButton reads a UISprite and a BoxCollider from the object Kit.Button returns. It sets
	/// the shared atlas on the sprite and hands back the collider.
	/// </summary>
	static BoxCollider MenuButton(GameObject parent, string name, string caption)
	{
		GameObject b = Kit.Button(parent, name, caption);
		b.GetComponent<UISprite>().atlas = Prefabs.Atlas;
		return b.GetComponent<BoxCollider>();
	}

	/// <summary>The level list: FullListControl, its page picker and trash toggle.</summary>
	static void BuildList(MenuControl mc, GameObject uiRoot, LevelDrawing ld)
	{
		GameObject flcGO = Kit.Obj("FullListControl", uiRoot);
		FullListControl flc = flcGO.AddComponent<FullListControl>();
		flc.mc = mc;
		GameObject sv = Kit.Obj("ScrollView", flcGO);
		sv.AddComponent<UIPanel>();
		flc.scrollView = sv.AddComponent<UIScrollView>();
		flc.orbHolder = Kit.Obj("OrbHolder", sv);
		flc.prevButton = MenuButton(flcGO, "PrevPageButton", "<").GetComponent<UISprite>();
		flc.nextButton = MenuButton(flcGO, "NextPageButton", ">").GetComponent<UISprite>();
		flc.loadButton = Kit.Button(flcGO, "LoadButton", "Load Code");
		flc.newButton = Kit.Button(flcGO, "NewButton", "New Level");

		GameObject tpcGO = Kit.Obj("TitlePickerControl", flcGO);
		tpcGO.AddComponent<UIPanel>();
		tpcGO.AddComponent<UICenterOnChild>();
		TitlePickerControl tpc = tpcGO.AddComponent<TitlePickerControl>();
		tpc.flc = flc;
		// The titleList array is fixed at 4 entries, matching the four page names.
		string[] pages = { "Basic", "Challenge", "Your Levels", "Server Levels" };
		tpc.titleList = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			UILabel l = Kit.Label(tpcGO, "Page" + i, pages[i]);
			// The page labels are spaced 300 units apart in x: Page0 at 0, Page1 at 300, Page2 at
			// 600 and Page3 at 900. UICenterOnChild on the same object has these four labels to
			// choose from.
			l.gameObject.transform.localPosition = new Vector3(i * 300f, 0f, 0f);
			tpc.titleList[i] = l.gameObject;
		}
		tpc.underLabel = Kit.Label(flcGO, "UnderLabel", "");
		Kit.Fill(tpc);
		flc.tpc = tpc;

		GameObject tcGO = Kit.Obj("TrashControl", flcGO);
		TrashControl tc = tcGO.AddComponent<TrashControl>();
		tc.flc = flc;
		// The trash and untrash labels are separate child objects, kept as GameObjects rather than
		// as UILabel references.
		tc.trashLabel = Kit.Label(tcGO, "TrashLabel", "Delete").gameObject;
		tc.untrashLabel = Kit.Label(tcGO, "UntrashLabel", "Done").gameObject;
		Kit.Fill(tc, "mm");
		flc.tc = tc;
		// FullListControl is filled last, after its page picker and trash control are attached to
		// it.
		Kit.Fill(flc, "bigSize");
		mc.flc = flc;
	}
}
