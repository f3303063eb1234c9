// The console Player: does the Unity player's part for this project. It builds the objects that
// the scenes would hold, wired as the inspector would, steps frames of 1/60 s and hands the
// user's commands on, one a line: wait, click, drag, key, call and show (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Stands in for the Unity player: Start registers two scene builders and loads scene 0, or a
/// one-object scene for a named script. Run splits each line into words, keeping quoted text whole,
/// and turns it into frame steps, key presses, pointer events, reflected method calls or an
/// indented dump of the object tree. Unlike Unity's EventSystem, click and drag use no raycast.
/// They send events only to the named object's own components, never up to its parents.
/// </summary>
public static class Player
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : null);
		for (string line; (line = Console.ReadLine()) != null;)
		{
			Run(line);
		}
	}

	// As at a new start of the player: scene 0, or with a script's name a scene of one object named after it.
	public static void Start(string script)
	{
		PlayerLoop.Reset();
		SceneManager.scenes.Clear();
		SceneManager.scenes.Add(() => new GameObject("LoadScreen").AddComponent<LoadScreen>());
		SceneManager.scenes.Add(BuildGame);
		Type type = script == null ? typeof(LoadScreen) : typeof(Core).Assembly.GetType(script);
		if (type == null || !type.IsSubclassOf(typeof(MonoBehaviour)))
		{
			Console.WriteLine("no script named " + script);
			return;
		}
		PlayerLoop.Load(script == null ? SceneManager.scenes[0] : () => BuildScript(type));
	}

	// A script's scene: its object, and a new object for each object field it leaves empty.
	static void BuildScript(Type type)
	{
		GameObject go = new GameObject(type.Name);
		if (type == typeof(Ball2))
		{
			go.AddComponent<BaseObj>();
			go.AddComponent<Rigidbody2D>();
		}
		Component script = go.AddComponent(type);
		foreach (FieldInfo f in type.GetFields().Where(f => f.FieldType == typeof(GameObject) || f.FieldType.IsSubclassOf(typeof(Component))))
		{
			GameObject field = new GameObject(f.Name);
			f.SetValue(script, f.FieldType == typeof(GameObject) ? field : field.AddComponent(f.FieldType));
		}
		if (script is Testing243 testing)
		{
			testing.light.range = 8;
		}
	}

	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		return go;
	}

	static BaseButton Button(string name, string type, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<Image>();
		BaseButton button = go.AddComponent<BaseButton>();
		button.myType = type;
		return button;
	}

	// Scene 1, the game.
	static void BuildGame()
	{
		GameObject camera = Make("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		Core core = camera.AddComponent<Core>();
		camera.AddComponent<AudioSource>();
		core.carManager = Make("CarManager").AddComponent<CarManager>();
		core.carManager.cars = new List<BaseObj>();
		Make("GameBoard");
		Make("ScoreHolder");
		GameObject debugButtons = Make("DebugButtons");
		foreach (string type in new[] { "leaderboard", "reportScore", "imageTest" })
		{
			Button(type, type, debugButtons);
		}
		Make("logo").AddComponent<Image>();
		foreach (string line in new[] { "lineLeft", "lineRight", "lineUp", "lineDown" })
		{
			Make(line).AddComponent<Image>().color = new Color(1, 1, 1, 0);
		}
		foreach (string firework in new[] { "FireworkRed", "FireworkBlueCluster", "FireworkYellowCluster", "FireworkPurple" })
		{
			Make(firework).AddComponent<ParticleSystem>();
		}
		Button("RemoveAds", "removeAds");
		core.tutorial0 = Make("tutorial0");
		core.tutorial1 = Make("tutorial1");
		core.tutorial2 = Make("tutorial2");
		Button("tutorialDone", "tutorialDone", core.tutorial2);
		core.handPointer = Make("handPointer");
		core.handPointer.AddComponent<BaseObj>();
		GameObject gameOver = Make("GameOver");
		core.GameOver = gameOver.AddComponent<Canvas>();
		gameOver.AddComponent<AudioSource>();
		Button("retryBtn", "retry", gameOver);
		foreach (string label in new[] { "GameOverScore", "BestScore", "NewspaperHeadline" })
		{
			GameObject go = Make(label, gameOver);
			go.AddComponent<Txt>().txt = go.AddComponent<TextMeshProUGUI>();
		}
		GameObject overlay = Make("MaxOverlay");
		core.MaxOverlay = overlay.AddComponent<Canvas>();
		Button("NoteButton", "toggleAudio", overlay);
		Button("HapticsButton", "haptics", overlay);
		Button("questionButton", "helpBtn", overlay);
		core.HelpPopup = Make("HelpPopup");
		Button("closeHelp", "closeHelp", core.HelpPopup);
		GameObject logger = Make("Logger");
		logger.AddComponent<Logger>();
		Make("label", logger).AddComponent<TextMeshProUGUI>();

		GameObject car = Make("CarSender");
		car.AddComponent<BaseButton>().myType = "car";
		car.AddComponent<Car>();
		car.AddComponent<Rigidbody2D>();
		car.AddComponent<SpriteRenderer>();
		car.AddComponent<PolygonCollider2D>();
		car.AddComponent<AudioSource>();
		Make("gasParticle", car).AddComponent<ParticleSystem>();
		Make("Blaster", car).AddComponent<ParticleSystem>();
		Make("AudioBlast", car).AddComponent<AudioSource>();
		Resources.Register("CarSender", car);
	}

	// Runs one command; a wrong one gets one line saying so.
	public static void Run(string line)
	{
		List<string> a = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
		if (a.Count == 0)
		{
			return;
		}
		try
		{
			switch (a[0])
			{
				case "wait" when a.Count == 2:
					// Rounds the seconds to a whole number of fixed frames, so a wait under half a
					// frame steps nothing. Unity's frames last as long as real time takes.
					for (int i = (int)Math.Round(Number(a[1]) / PlayerLoop.frame); i > 0; i--)
					{
						PlayerLoop.Step();
					}
					return;
				case "click" when a.Count == 2 || a.Count == 3:
					Click(Active(a[1], a.Count == 3 ? int.Parse(a[2]) : 0));
					return;
				case "drag" when a.Count == 6:
					Drag(Active(a[1], 0), new Vector2(Number(a[2]), Number(a[3])), new Vector2(Number(a[4]), Number(a[5])));
					return;
				case "key" when a.Count == 2:
					PlayerLoop.PressKey(Enum.Parse<KeyCode>(a[1]));
					return;
				case "call" when a.Count == 3 || a.Count == 4:
					Call(Any(a[1]), a[2], a.Count == 4 ? a[3] : null);
					return;
				case "show" when a.Count <= 2:
					foreach (GameObject go in a.Count == 2 ? new List<GameObject> { Any(a[1]) } : PlayerLoop.objects.Where(o => o.transform.parent == null).ToList())
					{
						Show(go, 0, a.Count == 2);
					}
					return;
			}
			Console.WriteLine("unknown command: " + line);
		}
		catch (Exception e)
		{
			Console.WriteLine("cannot " + line + ": " + (e is TargetInvocationException ? e.InnerException : e).Message);
		}
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static GameObject Active(string name, int n) =>
		PlayerLoop.objects.Where(o => o.name == name && o.activeInHierarchy).ElementAtOrDefault(n) ?? throw new ArgumentException("no active object " + name + " " + n);

	static GameObject Any(string name) => PlayerLoop.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);

	static void Click(GameObject go)
	{
		PointerEventData data = new PointerEventData();
		// Down, up and click always fire together here, even though nothing moves between them.
		// Unity sends a click only when the press and release land on the same object.
		go.GetComponents<IPointerDownHandler>().ToList().ForEach(h => h.OnPointerDown(data));
		go.GetComponents<IPointerUpHandler>().ToList().ForEach(h => h.OnPointerUp(data));
		go.GetComponents<IPointerClickHandler>().ToList().ForEach(h => h.OnPointerClick(data));
	}

	static void Drag(GameObject go, Vector2 from, Vector2 to)
	{
		PointerEventData data = new PointerEventData { position = from };
		// Begin drag fires at once and there is a single OnDrag at the end point. Unlike Unity,
		// which waits for the drag threshold, this sends no pointer up on release.
		go.GetComponents<IPointerDownHandler>().ToList().ForEach(h => h.OnPointerDown(data));
		go.GetComponents<IBeginDragHandler>().ToList().ForEach(h => h.OnBeginDrag(data));
		data.position = to;
		go.GetComponents<IDragHandler>().ToList().ForEach(h => h.OnDrag(data));
		go.GetComponents<IEndDragHandler>().ToList().ForEach(h => h.OnEndDrag(data));
	}

	// As an event wired in a scene would: a public method, with one string argument if given.
	static void Call(GameObject go, string method, string arg)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			MethodInfo m = c.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (arg == null ? 0 : 1));
			if (m != null)
			{
				m.Invoke(c, arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
				return;
			}
		}
		throw new ArgumentException("no public method " + method);
	}

	static void Show(GameObject go, int depth, bool all)
	{
		if (go.hideFlags != HideFlags.None || !(all || go.activeSelf))
		{
			return;
		}
		Transform t = go.transform;
		string s = new string(' ', 2 * depth) + go.name + " " + t.localPosition + (go.activeSelf ? "" : " inactive");
		if (t.eulerAngles != Vector3.zero)
		{
			s += " rotation " + t.eulerAngles;
		}
		if (t.localScale != Vector3.one)
		{
			s += " scale " + t.localScale;
		}
		Color? color = go.GetComponent<Graphic>()?.color ?? go.GetComponent<SpriteRenderer>()?.color;
		if (color != null)
		{
			s += " alpha " + color.Value.a.ToString("0.##", CultureInfo.InvariantCulture);
		}
		TextMeshProUGUI text = go.GetComponent<TextMeshProUGUI>();
		if (text != null)
		{
			s += " text \"" + text.text.Replace("\n", "\\n") + "\"";
		}
		Console.WriteLine(s);
		for (int i = 0; i < t.childCount; i++)
		{
			Show(t.GetChild(i).gameObject, depth + 1, all);
		}
	}
}
