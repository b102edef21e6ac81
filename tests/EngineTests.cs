// Tests of the stand-in engine's behaviours that the game's jobs rest on.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[CollectionDefinition("engine", DisableParallelization = true)]
public class EngineCollection { }

[Collection("engine")]
public class EngineTests
{
	public class Holder : MonoBehaviour
	{
		public GameObject child, outside;
		public Transform childT;
		public List<GameObject> list;
	}

	public class Recorder : MonoBehaviour
	{
		public List<string> log = new List<string>();
		public int count;
		void Awake() { log.Add("Awake"); }
		void Start() { log.Add("Start"); }
		void Update() { log.Add("Update"); }
		IEnumerator Count() { while (true) { count++; yield return null; } }
		public IEnumerator Wait(float s) { yield return new WaitForSeconds(s); count = -1; }
		void OnTriggerEnter2D(Collider2D c) { log.Add("Enter"); }
		void OnTriggerStay2D(Collider2D c) { log.Add("Stay"); }
		void OnTriggerExit2D(Collider2D c) { log.Add("Exit"); }
		void OnCollisionEnter2D(Collision2D c) { log.Add("Hit"); }
	}

	[Fact]
	public void InstantiateCopiesHierarchyAndRemapsReferencesInsideIt()
	{
		Engine.Reset();
		GameObject root = new GameObject("root"), child = new GameObject("child"), outside = new GameObject("outside");
		child.transform.SetParent(root.transform);
		Holder h = root.AddComponent<Holder>();
		h.child = child; h.childT = child.transform; h.outside = outside;
		h.list = new List<GameObject> { child, outside };

		GameObject copy = Object.Instantiate(root);
		Holder c = copy.GetComponent<Holder>();
		GameObject copiedChild = copy.transform.GetChild(0).gameObject;
		Assert.NotSame(h, c);
		Assert.NotSame(child, copiedChild);
		Assert.Same(copiedChild, c.child);
		Assert.Same(copiedChild.transform, c.childT);
		Assert.Same(outside, c.outside);
		Assert.NotSame(h.list, c.list);
		Assert.Equal(new[] { copiedChild, outside }, c.list);
		Assert.Same(child, h.child);
		Assert.Equal(new[] { child, outside }, h.list);
	}

	[Fact]
	public void DestroyHappensAtTheEndOfTheFrame()
	{
		Engine.Reset();
		GameObject g = new GameObject("g"), child = new GameObject("child"), later = new GameObject("later");
		child.transform.SetParent(g.transform);
		Object.Destroy(g);
		Object.Destroy(later, 0.1f);
		Assert.True(g != null);
		Engine.Step();
		Assert.True(g == null);
		Assert.True(child == null);
		Assert.False(g);
		Engine.Step();
		Assert.True(later != null);
		Engine.Step();
		Assert.True(later == null);
	}

	[Fact]
	public void StartRunsBeforeFirstUpdateAndWaitsForActivation()
	{
		Engine.Reset();
		Recorder on = new GameObject("on").AddComponent<Recorder>();
		GameObject off = new GameObject("off");
		off.SetActive(false);
		Recorder r = off.AddComponent<Recorder>();
		Engine.Step();
		Engine.Step();
		Assert.Equal(new[] { "Awake", "Start", "Update", "Update" }, on.log);
		Assert.Empty(r.log);
		off.SetActive(true);
		Assert.Equal(new[] { "Awake" }, r.log);
		Engine.Step();
		Assert.Equal(new[] { "Awake", "Start", "Update" }, r.log);
	}

	[Fact]
	public void CoroutinesWaitByFramesStopByNameAndWithTheirObject()
	{
		Engine.Reset();
		Recorder r = new GameObject("r").AddComponent<Recorder>();
		r.StartCoroutine(r.Wait(0.1f));
		Engine.Step(); Engine.Step();
		Assert.Equal(0, r.count);
		Engine.Step();
		Assert.Equal(-1, r.count);

		r.count = 0;
		r.StartCoroutine("Count");
		Engine.Step(); Engine.Step();
		Assert.Equal(3, r.count);
		r.StopCoroutine("Count");
		Engine.Step();
		Assert.Equal(3, r.count);

		r.StartCoroutine("Count");
		r.gameObject.SetActive(false);
		r.gameObject.SetActive(true);
		Engine.Step();
		Assert.Equal(4, r.count);
	}

	static Recorder Mover(float x, float vx)
	{
		GameObject g = new GameObject("mover");
		g.transform.position = new Vector3(x, 0, 0);
		g.AddComponent<CircleCollider2D>().radius = 0.5f;
		g.AddComponent<Rigidbody2D>().velocity = new Vector2(vx, 0);
		return g.AddComponent<Recorder>();
	}

	[Fact]
	public void TriggerOverlapSendsEnterOnceStayThenExit()
	{
		Engine.Reset();
		new GameObject("zone").AddComponent<CircleCollider2D>().isTrigger = true;
		Recorder m = Mover(-2f, 3f);
		for (int i = 0; i < 40; i++) Engine.Step();
		List<string> msgs = m.log.FindAll(s => s == "Enter" || s == "Stay" || s == "Exit");
		Assert.Equal("Enter", msgs[0]);
		Assert.Equal("Exit", msgs[msgs.Count - 1]);
		Assert.True(msgs.Count > 3);
		Assert.All(msgs.GetRange(1, msgs.Count - 2), s => Assert.Equal("Stay", s));
	}

	[Fact]
	public void SolidContactStopsMovingBody()
	{
		Engine.Reset();
		GameObject wall = new GameObject("wall");
		wall.transform.position = new Vector3(2, 0, 0);
		wall.AddComponent<BoxCollider2D>().size = new Vector2(1, 4);
		Recorder m = Mover(0.05f, 3f);
		for (int i = 0; i < 30; i++) Engine.Step();
		Assert.InRange(m.transform.position.x, 0.98f, 1.011f);
		Assert.Equal(0f, m.GetComponent<Rigidbody2D>().velocity.x, 3);
		Assert.Single(m.log.FindAll(s => s == "Hit"));
	}

	[Fact]
	public void PlayerPrefsSurviveReloadFromFile()
	{
		Engine.Reset();
		string path = Path.GetTempFileName();
		File.Delete(path);
		PlayerPrefs.FilePath = path;
		PlayerPrefs.SetString("s", "a,b:c");
		PlayerPrefs.SetInt("n", 42);
		PlayerPrefs.FilePath = path;
		Assert.Equal("a,b:c", PlayerPrefs.GetString("s"));
		Assert.Equal(42, PlayerPrefs.GetInt("n"));
		Assert.False(PlayerPrefs.HasKey("missing"));
		File.Delete(path);
	}

	[Fact]
	public void AsyncSceneLoadActivatesOnlyWhenAllowed()
	{
		Engine.Reset();
		GameObject old = new GameObject("old");
		SceneManager.Register("next", () => new GameObject("built"));
		AsyncOperation op = SceneManager.LoadSceneAsync("next");
		op.allowSceneActivation = false;
		Engine.Step(); Engine.Step();
		Assert.False(op.isDone);
		Assert.Equal(0.9f, op.progress);
		Assert.True(old != null);
		op.allowSceneActivation = true;
		Engine.Step();
		Assert.True(op.isDone);
		Assert.True(old == null);
		Assert.Contains(Engine.AllGameObjects(), g => g.name == "built");
	}
}
