// The project's prefabs and assets, built in code as templates and registered
// under their Resources paths. Art is blank; what the code looks up (components, child names, tags,
// colliders) is built as the code needs it. Sizes are in board units: one tile is 2/3 of a unit.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Most templates are registered under a Resources path through P. The atlas and MovingElectron are
/// kept in static fields instead, and the textures are registered directly.
/// </summary>
public static class Prefabs
{
	/// <summary>
	/// A tile is 2/3 ≈ 0.667 units, so half a tile is 0.333 and a quarter is 0.167.
	/// </summary>
	public const float Tile = 2f / 3f;
	/// <summary>
	/// A 0.2 trigger is under a third of the 0.667 tile. Even doubled to 0.4, its half-width of 0.2
	/// stays inside the tile's half-width of 0.333.
	/// </summary>
	const float SpikeSize = 0.2f;

	/// <summary>The shared NGUI atlas: the sprite names the code sets and checks.</summary>
	public static UIAtlas Atlas;
	/// <summary>GameLoop.electronPrefab.</summary>
	public static GameObject MovingElectron;

	static GameObject P(string path)
	{
		// The object takes the last path segment as its name: "Tiles/Tokens/Laser1" gives
		// "Laser1". A path without '/' gives LastIndexOf -1, so the whole path is used.
		string name = path.Substring(path.LastIndexOf('/') + 1);
		GameObject go = new GameObject(name);
		Resources.Register(path, go);
		return go;
	}

	/// <summary>
	/// This makes a square box of the given side, flagged as a trigger by its last argument, and
	/// sets the tag that the game code checks.
	/// </summary>
	static GameObject Trigger(GameObject go, string tag, float size)
	{
		go.tag = tag;
		Kit.Box(go, size, size, true);
		return go;
	}

	/// <summary>Builds every prefab. Call with Engine.BuildingAssets set, so they never run.</summary>
	public static void BuildAll()
	{
		// The atlas is built first, because BuildMenuItems and BuildEditor assign Atlas to their
		// sprites.
		BuildAtlas();
		BuildTiles();
		BuildWalls();
		BuildFilters();
		BuildMisc();
		BuildMenuItems();
		BuildEditor();
		BuildBonus();
		Lessons.Build();
	}

	static readonly string[] atlasNames = {
		"blankTile","buttonTile","electronTile","filter_MD","filter_ML","filter_MR","filter_MU","filter_SD","filter_SL","filter_SR","filter_SU",
		"gateTile","goalTile","gunDown","hintTile","hotTile","hydrogen","hydrogen_player","hydrogen_static","mGunDown","microwaveToken",
		"nanoBig","nanoMed","nanoSmall","nano_large","nano_med","nano_small","orangeToken","ovToken","oxygen","oxygen_player","oxygen_pos",
		"oxygen_pos_player","oxygen_pos_static","oxygen_static","proton","proton_player","proton_static","sblocker_h","sblocker_h2",
		"sblocker_h2o","sblocker_he","sblocker_o","sblocker_o2","sblocker_oh","spikeTile","spikeTile_t0","spikeTile_t1","spikeTile_t2",
		"stmDown","stmDown_muon","stmLeft","stmLeft_muon","stmRight","stmRight_muon","stmUp","stmUp_muon","stm_lvl0","stm_lvl1","stm_lvl2",
		"stm_lvl3","stm_quantum","violetButton","violetToken","voToken","wallTile",
		"atomImage","moleculeImage","laser1image","laser2image","heatImage","oxygen1Image","polarImage","nanoImage","muonImage","contestImage","stm1Image",
		"expand_button","shrink_button"
	};

	static void BuildAtlas()
	{
		GameObject go = new GameObject("GameAtlas");
		Atlas = go.AddComponent<UIAtlas>();
		// Each listed name becomes a 64x64 sprite entry, so lookups by these names find an entry.
		foreach (string n in atlasNames) Atlas.spriteList.Add(new UISpriteData { name = n, width = 64, height = 64 });
	}

	// ---------------- tiles (LevelDrawing.drawIndividualSpot) ----------------
	static void BuildTiles()
	{
		GameObject g = P("Tiles/Goal");
		g.AddComponent<SpriteRenderer>();
		// The 0.6 goal trigger is slightly smaller than the 0.667 tile.
		Trigger(g, "Goal", 0.6f);

		// Spikes and tokens pop to nearly twice their size as a level appears (LevelDrawing's
		// punch-scale); their triggers cover the points only, so the pop does not reach a player
		// that starts or stands one tile away ("That's an order" starts next to spikes and a token),
		// and a player lifted by the violet token between two spikes of "Orange you Glad" passes on.
		g = P("Tiles/Spikes");
		g.AddComponent<SpriteRenderer>();
		Trigger(g, "Spikes", SpikeSize);

		g = P("Tiles/SpikesT");
		Kit.AddFilled<SpikeT>(g);
		// The renderer is added to the mySRGO object that AddFilled has just given SpikeT.
		Kit.Add<SpriteRenderer>(g.GetComponent<SpikeT>().mySRGO);
		Trigger(g, "Spikes", SpikeSize);

		BuildNucleus();

		// A nanosphere pair along its axis (up for V, right for H): Head2 fixed 2.1 back, Head1 a body
		// 0.5 ahead on a slider along the axis, so a molecule can push it. 2.6 apart is within
		// NanoSphere's 2.7 (medium); setIt makes it 2.35 (small) or 2.85 (large). The "NanoSphere"
		// trigger and the beam lie in the gap between the heads.
		foreach (string n in new[] { "Tiles/NanoSpheresV", "Tiles/NanoSpheresH" }) {
			Vector3 ax = n.EndsWith("V") ? new Vector3(0f, 1f, 0f) : new Vector3(1f, 0f, 0f);
			g = P(n);
			g.AddComponent<NanoSphere>();
			g.tag = "NanoSphere";
			// Along the axis the box is 0.6 + 1.5 = 2.1 long, centred 0.8 back, so for V it spans
			// y from -1.85 to 0.25. That is exactly the space between Head2's edge (-2.1 + 0.25)
			// and Head1's edge (0.5 - 0.25), given the heads' 0.25 radius.
			Kit.Box(g, 0.6f + ax.x * 1.5f, 0.6f + ax.y * 1.5f, true).offset = ax * -0.8f;
			GameObject beam = Kit.Obj("nanoBeam", g, ax.x * -0.8f, ax.y * -0.8f);
			Kit.Child<SpriteRenderer>(beam, "nanoBeamViolet");
			Kit.Child<SpriteRenderer>(beam, "nanoBeamOrange");
			Kit.Child<SpriteRenderer>(beam, "nanoBeamWhite");
			GameObject head = Kit.Obj("Head1", g, ax.x * 0.5f, ax.y * 0.5f);
			head.AddComponent<SpriteRenderer>();
			head.AddComponent<Rigidbody2D>();
			Kit.Circle(head, 0.25f, false);
			// The slider angle is 90° for V and 0° for H, so Head1 slides only along the pair's
			// axis. Head2 has no body, so it stays fixed.
			head.AddComponent<SliderJoint2D>().angle = ax.y * 90f;
			head = Kit.Obj("Head2", g, ax.x * -2.1f, ax.y * -2.1f);
			head.AddComponent<SpriteRenderer>();
			Kit.Circle(head, 0.25f, false);
		}

		BuildSlidingBlock();

		var tokens = new[] {
			("Laser1", 1), ("Laser2", 2), ("Laser1p5", 15), ("LaserVO", 10102), ("LaserOV", 10201), ("LaserVB", 10115),
			("LaserBV", 11501), ("LaserOB", 10215), ("LaserBO", 11502), ("LaserWhite", 99999), ("LaserMicro", 3), ("ElectronCoin", -1)
		};
		foreach (var t in tokens) {
			g = P("Tiles/Tokens/" + t.Item1);
			g.AddComponent<SpriteRenderer>();
			// Each token's second value is stored as its Laser strength, and every token gets the
			// same 0.4 trigger tagged "Token".
			g.AddComponent<Laser>().strength = t.Item2;
			Trigger(g, "Token", 0.4f);
		}

		foreach (string n in new[] { "Tiles/ElectronGun", "Tiles/ElectronGunM" }) {
			g = P(n);
			g.AddComponent<SpriteRenderer>();
			Kit.AddFilled<ElectronGun>(g);
		}

		g = P("Tiles/STMTrack");
		g.AddComponent<SpriteRenderer>();

		g = P("Tiles/InfoSign");
		Kit.AddFilled<InfoSign>(g);
		Trigger(g, "Info", 0.6f);

		g = P("Tiles/SwitchATemp");
		Kit.AddFilled<Switches>(g);
		Trigger(g, "Switch", 0.6f);

		// A switch-A wall: solid while its layer is active.
		g = P("Tiles/WallA");
		g.AddComponent<SpriteRenderer>();
		// The WithBottom child starts inactive.
		Kit.Child<SpriteRenderer>(g, "WithBottom").gameObject.SetActive(false);
		g.tag = "Wall";
		// The wall box is one full tile, solid rather than a trigger, so it blocks movement while
		// active.
		Kit.Box(g, Tile, Tile, false);

		g = P("Tiles/WallA_explosion");
		g.AddComponent<SpriteRenderer>();

		foreach (var f in new[] { ("Tiles/Flame_Hot", 1), ("Tiles/Flame_Cold", -1) }) {
			g = P(f.Item1);
			// Hot flames get myVal 1 and cold ones -1. "newTest" is named in the skip list, so
			// AddFilled leaves it unfilled.
			FlameControl fc = Kit.AddFilled<FlameControl>(g, "newTest");
			fc.myVal = f.Item2;
			Trigger(g, "Fire", 0.6f);
		}

		foreach (string n in new[] { "SingleRight", "SingleDown", "SingleLeft", "SingleUp", "MultipleRight", "MultipleDown", "MultipleLeft", "MultipleUp" }) {
			g = P("Filters/" + n);
			g.AddComponent<SpriteRenderer>();
		}

		g = P("Tiles/Laser1Button");
		g.AddComponent<LaserButton>().strength = 1;
		Kit.Child<SpriteRenderer>(g, "on");
		Kit.Child<SpriteRenderer>(g, "off");
		Trigger(g, "TokenButton", 0.6f);

		g = P("Tiles/STMButton");
		Kit.AddFilled<STMButton>(g);
		Trigger(g, "TokenButton", 0.6f);

		g = P("Tiles/SurfaceCond");
		g.AddComponent<SpriteRenderer>();
		// The surface trigger covers the whole tile, unlike the 0.6 triggers of most pieces.
		Trigger(g, "Surface", Tile);

		BuildStarBlocker();
	}

	/// <summary>Tiles/GenericNucleus: Nucleus, Rigidbody2D, CircleCollider2D, CatchingThings, PlayerNucleus, the atom's shells.</summary>
	static void BuildNucleus()
	{
		GameObject g = P("Tiles/GenericNucleus");
		// Nuclei are tagged "Player". CatchingThings and PlayerNucleus both get the same Nucleus,
		// and its theRB is the body added above.
		g.tag = "Player";
		Rigidbody2D rb = g.AddComponent<Rigidbody2D>();
		Kit.Circle(g, 0.3f, false);
		Nucleus n = g.AddComponent<Nucleus>();
		g.AddComponent<CatchingThings>().myNucleus = n;
		g.AddComponent<PlayerNucleus>().myN = n;
		n.theRB = rb;

		GameObject img = Kit.Obj("NucleusImage", g);
		n.nucSR1 = Kit.Child<SpriteRenderer>(img, "Hydrogen").gameObject;
		n.nucSR2 = Kit.Child<SpriteRenderer>(img, "Helium").gameObject;
		// Child counts are 1, 2 and 8, named Proton0 upward.
		n.hydrogenN = Protons(g, "hydrogenN", 1);
		n.heliumN = Protons(g, "heliumN", 2);
		n.oxygenN = Protons(g, "oxygenN", 8);
		n.colorHolder = Kit.Obj("colorHolder", g);
		n.hydrogenColor = Kit.Child<SpriteRenderer>(n.colorHolder, "hydrogenColor").gameObject;
		n.heliumColor = Kit.Child<SpriteRenderer>(n.colorHolder, "heliumColor").gameObject;
		n.oxygenColor = Kit.Child<SpriteRenderer>(n.colorHolder, "oxygenColor").gameObject;

		GameObject heat = Kit.Obj("HeatRing", g);
		heat.AddComponent<SpriteRenderer>();
		n.cp_h = heat.AddComponent<CircularProgress_Heat>();

		GameObject atom = Kit.Obj("Atom", g);
		Vectrosity_Atom va = atom.AddComponent<Vectrosity_Atom>();
		va.myNuc = n;
		n.va = va;
		va.vsList = new Vectrosity_Shell[4];
		// Four electron shells take levels 0–3, and a separate list holds a single muon shell at
		// level 0.
		for (int i = 0; i < 4; i++) va.vsList[i] = Shell(atom, "Shell" + i, va, i, false);
		va.vsList_muons = new[] { Shell(atom, "MuonShell0", va, 0, true) };
		va.electronList = new List<ElectronAngler>();
		GameObject pool = Kit.Obj("Electrons", atom);
		// Pools of 24 electrons and 24 grey electrons share the "Electrons" parent and all start
		// inactive.
		for (int i = 0; i < 24; i++) {
			GameObject e = Kit.Obj("Electron", pool);
			e.AddComponent<SpriteRenderer>();
			va.electronList.Add(e.AddComponent<ElectronAngler>());
			e.SetActive(false);
		}
		va.greyElectronList = new List<GameObject>();
		for (int i = 0; i < 24; i++) {
			GameObject e = Kit.Obj("GreyElectron", pool);
			e.AddComponent<SpriteRenderer>();
			va.greyElectronList.Add(e);
			e.SetActive(false);
		}
		Kit.Fill(va);
		va.markerSpot.gameObject.SetActive(false);
		va.prevESpotList = null;
		va.prevExtraElectronList = null;

		// The names listed here are left unfilled by Kit.Fill.
		Kit.Fill(n, "spinningPart", "staticPart", "theFI", "pn", "npcn", "wasBoundTo", "myMolecule", "bondHistory", "spinningEHolder1", "spinningEHolder2");

		g = P("Tiles/Trailer");
		g.AddComponent<TrailRenderer>();
	}

	static GameObject Protons(GameObject parent, string name, int count)
	{
		GameObject h = Kit.Obj(name, parent);
		for (int i = 0; i < count; i++) Kit.Child<SpriteRenderer>(h, "Proton" + i);
		return h;
	}

	static Vectrosity_Shell Shell(GameObject parent, string name, Vectrosity_Atom va, int level, bool muon)
	{
		Vectrosity_Shell s = Kit.Obj(name, parent).AddComponent<Vectrosity_Shell>();
		s.va = va;
		s.myLevel = level;
		s.isMuon = muon;
		Kit.Fill(s);
		return s;
	}

	static void BuildSlidingBlock()
	{
		GameObject g = P("Tiles/SlidingBlock");
		MovingBlock mb = g.AddComponent<MovingBlock>();
		GameObject inner = Kit.Obj("Inner", g);
		inner.AddComponent<SpriteRenderer>();
		Rigidbody2D rb = inner.AddComponent<Rigidbody2D>();
		rb.isKinematic = true;
		inner.AddComponent<SliderJoint2D>();
		// The 0.64 body is just under the 0.667 tile.
		BoxCollider2D body = Kit.Box(inner, 0.64f, 0.64f, false);
		BlockPart bp = inner.AddComponent<BlockPart>();
		bp.myParent = mb;
		mb.innerGO = inner;
		mb.blockPart = bp;
		mb.arrowGO = Kit.Obj("Arrow", inner);
		mb.theArrowSR = mb.arrowGO.AddComponent<SpriteRenderer>();
		// The front stopper: a thin solid edge ahead of the block, under the arrow, which setDir
		// turns to the sliding direction.
		GameObject front = Kit.Obj("Front", mb.arrowGO, 0.33f, 0f);
		FrontStopper fs = front.AddComponent<FrontStopper>();
		Kit.Box(front, 0.04f, 0.5f, false);
		fs.mb = mb;
		fs.ignoreBC = body;
		Kit.Fill(mb, "ld");
	}

	static void BuildStarBlocker()
	{
		GameObject g = P("Tiles/StarBlocker");
		StarBlocker sb = g.AddComponent<StarBlocker>();
		sb.blockingPart = Kit.Obj("blockingPart", g);
		sb.blockingPart.AddComponent<SpriteRenderer>();
		// The blocking part is a solid box one tile wide. The goal part is a separate 0.6 trigger
		// tagged "Goal", and ShowBoard reads which of the two is active.
		Kit.Box(sb.blockingPart, Tile, Tile, false);
		sb.goalPart = Kit.Obj("goalPart", g);
		sb.goalPart.AddComponent<SpriteRenderer>();
		Trigger(sb.goalPart, "Goal", 0.6f);
		foreach (string side in new[] { "rightBlocker", "leftBlocker", "topBlocker", "bottomBlocker" })
			Kit.Child<SpriteRenderer>(g, side);
		// The four side children, created just above, are looked up by name.
		sb.rightBlocker = g.transform.Find("rightBlocker").gameObject;
		sb.leftBlocker = g.transform.Find("leftBlocker").gameObject;
		sb.topBlocker = g.transform.Find("topBlocker").gameObject;
		sb.bottomBlocker = g.transform.Find("bottomBlocker").gameObject;
		GameObject cp = Kit.Obj("Progress", g);
		cp.AddComponent<SpriteRenderer>();
		sb.myCP = cp.AddComponent<CircularProgress>();
		Kit.Fill(sb.myCP);
		Kit.Fill(sb, "myGroup");
	}

	// ---------------- wall edges (LevelDrawing.drawIndividualWallEdge) ----------------
	// Each edge sits on the corner shared by four cells: my (lower left), x (lower right), y (upper
	// left), xy (upper right). The boxes cover the wall quarters of those cells, tagged "Wall".
	static void BuildWalls()
	{
		// Here q is half a tile (0.333) and h a quarter tile (0.167). A box {0, -h, 2q, q} spans x
		// from -0.333 to 0.333 and y from -0.333 to 0, which is the lower halves of both lower
		// cells around the corner.
		const float q = Tile / 2f, h = Tile / 4f;
		// (name, boxes as centre x, centre y, width, height in quarter units)
		var defs = new Dictionary<string, float[][]> {
			{ "Horiz1", new[] { new[] { 0f, -h, 2 * q, q } } },
			{ "Horiz2", new[] { new[] { 0f, h, 2 * q, q } } },
			{ "Vert1", new[] { new[] { -h, 0f, q, 2 * q } } },
			{ "Vert2", new[] { new[] { h, 0f, q, 2 * q } } },
			{ "Two2", new[] { new[] { -h, 0f, q, 2 * q }, new[] { h, h, q, q } } },
			{ "Two1", new[] { new[] { h, -h, q, q } } },
			{ "One2", new[] { new[] { 0f, -h, 2 * q, q }, new[] { -h, h, q, q } } },
			{ "One1", new[] { new[] { h, h, q, q } } },
			{ "Four2", new[] { new[] { 0f, -h, 2 * q, q }, new[] { h, h, q, q } } },
			{ "Four1", new[] { new[] { -h, h, q, q } } },
			{ "Three2", new[] { new[] { 0f, h, 2 * q, q }, new[] { h, -h, q, q } } },
			{ "Three1", new[] { new[] { -h, -h, q, q } } },
			{ "X1", new[] { new[] { h, -h, q, q }, new[] { -h, h, q, q } } },
			{ "X2", new[] { new[] { -h, -h, q, q }, new[] { h, h, q, q } } },
		};
		foreach (var d in defs) {
			GameObject g = P("Walls/" + d.Key);
			g.AddComponent<SpriteRenderer>();
			int k = 0;
			foreach (float[] b in d.Value) {
				// The parts are named Wall0, Wall1 and so on in list order, each one a solid box
				// tagged "Wall".
				GameObject part = Kit.Obj("Wall" + (k++), g, b[0], b[1]);
				part.tag = "Wall";
				Kit.Box(part, b[2], b[3], false);
			}
		}
		GameObject floor = P("Walls/FloorTile");
		TiledSpriteRenderer tsr = floor.AddComponent<TiledSpriteRenderer>();
		// The floor is drawn by a TiledSpriteRenderer with a blank sprite.
		tsr.sprite = Kit.BlankSprite("floor");
		P("Walls/STMScreen").AddComponent<SpriteRenderer>();
	}

	static void BuildFilters()
	{
		GameObject w = P("WireBase");
		Wire wire = w.AddComponent<Wire>();
		wire.mySR = w.AddComponent<SpriteRenderer>();
		Kit.Fill(wire);
		// The renderers are added to backWire and frontWire after Fill has set those fields.
		Kit.Add<SpriteRenderer>(wire.backWire);
		Kit.Add<SpriteRenderer>(wire.frontWire);

		foreach (var f in new[] { ("Filters/MultipleWallCollider_New", "MultipleWall", 2), ("Filters/SingleWallCollider_New", "SingleWall", 1) }) {
			GameObject g = P(f.Item1);
			Spectrometer s = g.AddComponent<Spectrometer>();
			// Multiple-wall filters get style 2 and the tag MultipleWall. Single-wall filters get
			// style 1 and the tag SingleWall. Both have a trigger one tile wide.
			s.myStyle = f.Item3;
			Kit.Fill(s, "newTest");
			Trigger(g, f.Item2, Tile);
		}
	}

	static void BuildMisc()
	{
		GameObject g = P("Tiles/ExplodingElectron");
		g.AddComponent<ParticleSystem>();
		Kit.AddFilled<ExplodingElectron>(g);

		g = P("Tiles/InfoHintHolder");
		UILabel l = Kit.Label(g, "Label", "");
		l.gameObject.AddComponent<UISprite>();

		g = P("RunAwayE");
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<ElectronDisabler>();

		// The STM chaser: a probe (moverGO) carrying the STM and its beam, with a trigger that
		// feeds "Player" nuclei through BeamIssues.
		g = P("STMMoving/STM Chaser");
		STMChaser ch = g.AddComponent<STMChaser>();
		ch.moverGO = Kit.Obj("Mover", g);
		ch.moverGO.AddComponent<SpriteRenderer>();
		STM stm = ch.moverGO.AddComponent<STM>();
		stm.beamImageGO = Kit.Obj("beamImage", ch.moverGO);
		stm.beamImage = stm.beamImageGO.AddComponent<SpriteRenderer>();
		ch.mySTM = stm;
		// The trigger circle and a kinematic body sit on the mover. The body lets the trigger
		// register contacts while the script moves the mover.
		Kit.Circle(ch.moverGO, 0.3f, true);
		Rigidbody2D rb = ch.moverGO.AddComponent<Rigidbody2D>();
		rb.isKinematic = true;
		ch.moverGO.AddComponent<BeamIssues>().theSTM = stm;
		ch.zappyParticles = Kit.Child<ParticleSystem>(g, "zappyParticles");
		ch.myTR = Kit.Child<TrailRenderer>(ch.moverGO, "trail");
		Kit.Fill(ch, "gl");

		g = P("STMMoving/BackgroundNone");
		g.AddComponent<SpriteRenderer>();
		g = P("STMMoving/Goal");
		Kit.AddFilled<DotControl>(g);

		// GameLoop's flying electron (its electronPrefab field, not a Resources asset): a trigger
		// tagged "ElectronSpot" with a body.
		g = new GameObject("MovingElectron");
		MovingElectron = g;
		g.tag = "ElectronSpot";
		Kit.Circle(g, 0.15f, true);
		rb = g.AddComponent<Rigidbody2D>();
		rb.isKinematic = true;
		Kit.Child<SpriteRenderer>(g, "electronMoving");
		Kit.Child<SpriteRenderer>(g, "muonMoving");
		g.AddComponent<ElectronMoving>();

		// MenuItems/ToBeThumb: a readable 136x136 texture.
		Texture2D thumb = new Texture2D(136, 136);
		thumb.name = "ToBeThumb";
		Resources.Register("MenuItems/ToBeThumb", thumb);

		// Seven topic textures of 4x4 are registered under TopicImages.
		foreach (string n in new[] { "atomImage", "heatImage", "laser1image", "moleculeImage", "oxygen1Image", "polarImage", "stm1Image" }) {
			Texture2D t = new Texture2D(4, 4);
			t.name = n;
			Resources.Register("TopicImages/" + n, t);
		}

		g = P("TellText");
		g.AddComponent<TextMesh>();
	}

	static void BuildMenuItems()
	{
		GameObject g = P("MenuItems/OrbFull_Square");
		g.AddComponent<BoxCollider>();
		LevelButtonControl lbc = g.AddComponent<LevelButtonControl>();
		GameObject thumb = Kit.Obj("Thumb", g);
		lbc.dThumb = thumb.AddComponent<DrawThumb>();
		// The thumb is filled before the button, and the atlas is then assigned to the checkmark
		// and circle sprites that the fill produced.
		Kit.Fill(lbc.dThumb);
		Kit.Fill(lbc);
		lbc.checkmark.atlas = Atlas;
		lbc.myCircle.atlas = Atlas;

		g = P("MenuItems/DecorThing");
		DecorControl dc = Kit.AddFilled<DecorControl>(g);
		dc.mySprite.atlas = Atlas;

		g = P("MenuItems/ThemeLabel");
		g.AddComponent<UILabel>();

		g = P("MenuItems/Orb");
		g.AddComponent<BoxCollider>();
		// The names listed here stay unfilled by AddFilled.
		FloatingOrb fo = Kit.AddFilled<FloatingOrb>(g, "greyGO", "textColl", "sc", "mm", "oc");

		g = P("MenuItems/Bars");
		FloatingBeam fb = g.AddComponent<FloatingBeam>();
		Kit.Child<UISprite>(g, "Bar0");
		Kit.Child<UISprite>(g, "Bar1");
		Kit.Fill(fb);
	}

	static void BuildEditor()
	{
		GameObject g = P("LevelEditor/EditorTile");
		g.AddComponent<BoxCollider>();
		// The editor tile and the picker button each have a BoxCollider, and their theEC field is
		// left unfilled.
		TileLabel tl = Kit.AddFilled<TileLabel>(g, "theEC");
		tl.mySprite.atlas = Atlas;

		g = P("LevelEditor/WallTest");
		g.AddComponent<UISprite>().atlas = Atlas;

		g = P("LevelEditor/PickerButton");
		g.AddComponent<BoxCollider>();
		TileButton tb = Kit.AddFilled<TileButton>(g, "theEC");
		tb.mySprite.atlas = Atlas;
	}

	static void BuildBonus()
	{
		foreach (string n in new[] { "BeamTextureV", "BeamTextureO", "BeamTextureB", "BeamTextureW" }) {
			GameObject b = P(n);
			// Each beam object holds a SingleBeam together with the UITexture it draws into.
			SingleBeam sbm = b.AddComponent<SingleBeam>();
			sbm.myTexture = b.AddComponent<UITexture>();
		}
		GameObject g = P("BonusUI/SingleLaserBeam");
		Kit.AddFilled<singleLaserBeam>(g);
		g = P("BonusUI/LessonLaserBeam");
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<LessonLaserBeam>();
		g = P("BonusUI/WeeMolecule");
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<FloatingMolecule>();
	}
}
