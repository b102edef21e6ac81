// GameLoop's lesson table and the lesson prefabs: one
// tap-through lesson per class, shown on arriving at the level it introduces (README, "Lessons"),
// and the easy/hard choice screen. Built as templates (Prefabs.BuildAll, Engine.BuildingAssets set);
// art is blank, every field a frame switches is a blank object.
using System.Collections.Generic;
using UnityEngine;

public static class Lessons
{
	/// <summary>(challenge track, category, level, lesson class): the level each lesson introduces.</summary>
	static readonly (bool chal, int cat, int lev, string lesson)[] table = {
		(false, 0, 0, "Lesson1"),		// on the move: the intro story, the first level Play opens
		(false, 0, 1, "Lesson2"),		// Protons: first other proton; like charges repel
		(false, 0, 3, "Lesson3"),		// Attraction: first hydrogen atom; the electron pulls you in
		(false, 0, 4, "Lesson4"),		// Electron Gun: first electron gun (STM)
		(false, 1, 0, "Lesson6"),		// Molecule: two atoms bond, molecule-made sound
		(false, 1, 1, "Lesson7"),		// In my Way: H2+, H2, H2- ("with one electron... with three")
		(false, 2, 0, "LessonViolet"),	// Lasers!: violet lifts the electron to the second ring
		(false, 2, 2, "LessonIonize"),	// Ionization: too much violet and the electron flies off
		(false, 2, 4, "LessonOrange"),	// Orange you Glad: first orange token
		(false, 3, 3, "Lesson8"),		// Demon: heat makes molecules vibrate and blow apart
		(false, 3, 4, "LessonTime"),	// Heat is On: a spinning molecule spins apart (SpinningGuy_Lesson)
		(false, 4, 0, "Lesson_Generic"),// Oh My: the oxygen category opens with no lesson class of its own
		(true, 0, 0, "NormalCode"),		// Positively: the challenge track opens with the drag demo
		(true, 2, 0, "Lesson5"),		// Order Matters: energy levels and several laser colours
		(true, 3, 0, "StrangeCode"),	// Round and round: the proton dragged round a loop
		(true, 6, 0, "Lesson10"),		// Nanospheres: plasmonics focus the laser
		(true, 7, 0, "Lesson9"),		// Mu-One: first muon gun; muons are heavy electrons
	};

	static readonly Dictionary<string, GameObject> built = new Dictionary<string, GameObject>();
	static GameObject choice;

	/// <summary>Called from Prefabs.BuildAll.</summary>
	public static void Build()
	{
		built.Clear();
		Tap<Lesson1>(); Tap<Lesson2>(); Tap<Lesson3>(); Tap<Lesson4>(); Tap<Lesson5>();
		Tap<Lesson6>(); Tap<Lesson7>(); Tap<Lesson8>(); Tap<Lesson9>(); Tap<Lesson10>();
		Tap<LessonIonize>(); Tap<LessonOrange>(); Tap<LessonViolet>(); Tap<StrangeCode>();
		Tap<NormalCode>("gl").isNormal = true;	// controlStyle 0: "the proton comes to your finger"
		BuildGeneric();
		BuildTime();
		BuildChoice();
		foreach (string t in new[] { "atomImage", "heatImage", "laser1image", "moleculeImage", "oxygen1Image", "polarImage", "stm1Image" }) {
			Resources.Register("TopicImages/" + t, new Texture2D(4, 4) { name = t });
		}
	}

	public static void Wire(GameLoop gl)
	{
		gl.lessons.Clear();
		foreach (var e in table) {
			gl.lessons.Add(new GameLoop.LessonEntry { isChallenge = e.chal, cat = e.cat, lev = e.lev, prefab = built[e.lesson] });
		}
		gl.choicePrefab = choice;
	}

	/// <summary>The lesson root: in front of the board, with a trigger over the whole camera view for the taps.</summary>
	static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		go.transform.localPosition = new Vector3(0f, 0f, -5f);
		Kit.Box(go, 20f, 12f, true);
		built[name] = go;
		return go;
	}

	/// <summary>A lesson driven through Instruction: every public field gets a blank child.</summary>
	static T Tap<T>(params string[] skip) where T : MonoBehaviour
	{
		GameObject go = Root(typeof(T).Name);
		go.AddComponent<Instruction>();
		return Kit.AddFilled<T>(go, skip);
	}

	/// <summary>A frame child with blank items (they pop in one after another).</summary>
	static GameObject Frame(GameObject root, string name, params string[] items)
	{
		GameObject f = Kit.Obj(name, root);
		foreach (string i in items) Kit.Obj(i, f);
		return f;
	}

	static Flasher Flash(GameObject parent, string name, PlayNoise.SoundIs sound, params float[] steps)
	{
		Flasher fl = Kit.Obj(name, parent).AddComponent<Flasher>();
		Kit.Obj("blink", fl.gameObject);
		fl.delay = 0.5f;
		fl.timeSteps = steps;
		fl.appearSound = sound;
		return fl;
	}

	static void BuildGeneric()
	{
		GameObject go = Root("Lesson_Generic");
		Lesson_Generic lg = go.AddComponent<Lesson_Generic>();
		Frame(go, "frame1", "text1", "picture1");
		Frame(go, "frame2", "text2", "picture2");
		// The last child is not a frame: it holds what stays up across frames.
		GameObject keep = Kit.Obj("notAFrame", go);
		lg.tapToAdvance = Kit.Obj("tapToAdvance", keep);
		lg.spotAbove = Kit.Obj("spotAbove", keep, 0f, 1.5f).transform;
		lg.spotMiddle = Kit.Obj("spotMiddle", keep).transform;
		lg.spotBelow = Kit.Obj("spotBelow", keep, 0f, -1.5f).transform;
	}

	static void BuildTime()
	{
		GameObject go = Root("LessonTime");
		LessonTime lt = go.AddComponent<LessonTime>();
		GameObject f1 = Frame(go, "frame1", "spinText");
		Flash(f1, "tapFlasher", PlayNoise.SoundIs.Appear, 1f, 0.5f);
		GameObject f2 = Frame(go, "frame2", "fasterText", "breakText");
		Flash(f2, "burstFlasher", PlayNoise.SoundIs.MoleculeDestroyed, 2f, 1f);
		GameObject keep = Kit.Obj("notAFrame", go);
		lt.tapToAdvance = Kit.Obj("tapToAdvance", keep);
		SpinningGuy_Lesson sg = Kit.Obj("spinningMolecule", keep).AddComponent<SpinningGuy_Lesson>();
		sg.h1 = Kit.Obj("h1", sg.gameObject);
		sg.h2 = Kit.Obj("h2", sg.gameObject);
		sg.HH = Kit.Obj("HH", sg.gameObject);
		sg.frame2 = f2;
		sg.reverseTransform = new Transform[0];
	}

	/// <summary>The easy/hard choice: a LessonTime with isChoice, one frame holding the two buttons.</summary>
	static void BuildChoice()
	{
		choice = new GameObject("ChoiceScreen");
		choice.transform.localPosition = new Vector3(0f, 0f, -5f);
		Kit.Box(choice, 20f, 12f, true);
		LessonTime lt = choice.AddComponent<LessonTime>();
		lt.isChoice = true;
		GameObject f = Kit.Obj("choiceFrame", choice);
		lt.cbr1 = ChoiceButton(f, "EasyButton", true, lt, -2f);
		lt.cbr2 = ChoiceButton(f, "HardButton", false, lt, 2f);
		lt.tapToAdvance = Kit.Obj("tapToAdvance", Kit.Obj("notAFrame", choice));
	}

	static ChallengeButtonResponse ChoiceButton(GameObject parent, string name, bool isEasy, LessonTime lt, float x)
	{
		GameObject b = Kit.Button(parent, name, null);
		b.transform.localPosition = new Vector3(x, 0f, 0f);
		ChallengeButtonResponse cbr = b.AddComponent<ChallengeButtonResponse>();
		cbr.label1 = Kit.Label(b, "topic", "");
		cbr.s1 = Kit.Child<SpriteRenderer>(b, "s1");
		cbr.t1 = Kit.Child<UITexture>(b, "t1");
		cbr.isEasy = isEasy;
		cbr.lg = lt;
		return cbr;
	}
}
