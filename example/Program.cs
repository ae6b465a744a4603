// The example does the engine's part: it builds the scene that the scripts look up, runs its
// frames and delivers the player's taps, typed as commands one to a line. Art is blank: a sprite
// is a name only.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	public static void Main() {
		Console.WriteLine(Load());
		string line;
		while ((line = Console.ReadLine()) != null) Console.WriteLine(Command(line));
		PlayerPrefs.Save();
	}

	/// <summary>Builds the scene anew, with the prefs read from their file, and runs its first frame.</summary>
	public static string Load() {
		Engine.Reset();
		GameObject stats = new GameObject("CurrentStats");
		GoldenNumbers gold = stats.AddComponent<GoldenNumbers>();
		for (int i = 0; i < 10; i++) {
			typeof(GoldenNumbers).GetField("Num" + i).SetValue(gold, new Sprite(i.ToString()));
			typeof(GoldenNumbers).GetField("DigNum" + i).SetValue(gold, new Sprite(i.ToString()));
		}
		gold.NumNull = new Sprite(" ");
		for (int i = 0; i < 18; i++) {
			gold.ArrayOfUpgradeCosts[i] = 10 << i;
			gold.ArrayOfDigRates[i] = 1 << i;
		}
		gold.NumFieldTapped = new GameObject("NumFieldTapped");
		Engine.Objects.Remove(gold.NumFieldTapped);
		gold.NumFieldTapped.AddComponent<TextMesh>();
		gold.NumFieldTapped.AddComponent<NumField>();
		gold.NumFieldTapped.AddComponent<Rigidbody2D>();
		for (int i = 0; i < 7; i++) {
			Rendered("Digit" + i);
			Rendered("Dig" + i);
		}

		GameObject button = Rendered("UpgradeButton");
		Rendered("UpgradeIcon", button);
		button.AddComponent<BoxCollider2D>();
		button.AddComponent<AudioSource>();
		UpgradeBtn upgradeBtn = button.AddComponent<UpgradeBtn>();
		upgradeBtn.upgrSprite = button.GetComponent<SpriteRenderer>().sprite = new Sprite("upgrade");
		upgradeBtn.backSprite = new Sprite("back");
		GameObject list = Panel("UpgradesList_popup", UIpositions.Element.UpgradesList);
		GameObject drag = Child("DragContainer", list);
		drag.transform.localPosition = new Vector3(0, 0.78f, 0);
		for (int i = 0; i < 18; i++) {
			GameObject tab = Rendered("Tab" + i, drag);
			tab.AddComponent<BoxCollider2D>();
			tab.AddComponent<TabTap>().Index = i;
		}
		GameObject details = Panel("UpgradesDetails_popup", UIpositions.Element.UpgradesDetails);
		details.AddComponent<DetailedUpgradeScript>();
		GameObject levelUp = Rendered("LevelUpButton", details);
		levelUp.AddComponent<BoxCollider2D>();
		levelUp.AddComponent<LevelUpButton>();

		Rendered("FirstWords1").AddComponent<FirstWordSript1>();
		Rendered("FirstArrow").AddComponent<FirstWordSript1>();
		Rendered("FirstWords2").AddComponent<FirstWordSript2>();
		Rendered("FirstWords3").AddComponent<FirstWordSript3>();
		Rendered("Black").AddComponent<Fade>();
		Rendered("WhiteSplash").AddComponent<WhiteSplash>();
		foreach (string name in new[] { "Planet", "FinalWords", "FinalWords2" }) Rendered(name).GetComponent<SpriteRenderer>().enabled = false;
		Rendered("Planet0");
		Rendered("FinalWords0");
		new GameObject("DotsAnim").AddComponent<Animator>();
		new GameObject("Glowing").AddComponent<ParticleSystem>();
		new GameObject("Glowing2").AddComponent<ParticleSystem>();
		int[] particles = { 0, 0, 2, 2, 5 };
		for (int s = 0; s < 5; s++) {
			GameObject hand = new GameObject("TapHand" + s);
			hand.AddComponent<Animator>();
			hand.AddComponent<BoxCollider2D>();
			hand.AddComponent<TapHand>().stateB = s;
			for (int i = 0; i < particles[s]; i++) Child("TapHand" + s + "Child" + i, hand).AddComponent<ParticleSystem>();
		}
		Rendered("bomj").AddComponent<bomjBlink>();
		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		Engine.RunFrame();
		return Status();
	}

	static GameObject Child(string name, GameObject parent) {
		GameObject o = new GameObject(name);
		o.transform.SetParent(parent.transform);
		return o;
	}

	static GameObject Rendered(string name, GameObject parent = null) {
		GameObject o = parent == null ? new GameObject(name) : Child(name, parent);
		o.AddComponent<SpriteRenderer>();
		return o;
	}

	static GameObject Panel(string name, UIpositions.Element element) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(2, -0.08f, -20);
		o.AddComponent<UIpositions>().element = element;
		return o;
	}

	/// <summary>Runs one typed command and tells what it did, or one line saying what is wrong.</summary>
	public static string Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		if (verb == "frames" && words.Length == 2 && int.TryParse(words[1], out int frames)) {
			for (int i = 0; i < frames; i++) Engine.RunFrame();
			return Status();
		}
		if (!(verb == "tap" && words.Length == 2 || verb == "send" && words.Length == 3 || verb == "show" && words.Length == 2)) return "unknown command: " + line;
		GameObject o = verb == "show" ? Engine.Objects.FirstOrDefault(x => x.name == words[1]) : GameObject.Find(words[1]);
		if (o == null) return "no object " + words[1];
		if (verb == "show") return Show(o) + Environment.NewLine + Status();
		if (verb == "send" && !o.SendMessage(words[2])) return "no method " + words[2] + " on " + words[1];
		if (verb == "tap") {
			if (o.GetComponent<BoxCollider2D>()?.enabled != true) return words[1] + " has no enabled collider";
			o.SendMessage("OnMouseDown");
			o.SendMessage("OnMouseUp");
		}
		return Status();
	}

	static string Show(GameObject o) {
		string s = $"{o.name}: active {o.activeInHierarchy}, position {o.transform.position}";
		SpriteRenderer r = o.GetComponent<SpriteRenderer>();
		if (r != null) s += $", sprite '{r.sprite?.name}', colour {r.material.color}, {(r.enabled ? "enabled" : "disabled")}";
		BoxCollider2D c = o.GetComponent<BoxCollider2D>();
		if (c != null) s += ", collider " + (c.enabled ? "enabled" : "disabled");
		TextMesh t = o.GetComponent<TextMesh>();
		if (t != null) s += ", text " + t.text;
		Animator a = o.GetComponent<Animator>();
		if (a != null) s += $", animator {a.state ?? "idle"} at speed {a.speed.ToString("0.##", CultureInfo.InvariantCulture)}";
		ParticleSystem p = o.GetComponent<ParticleSystem>();
		if (p != null) s += ", particles played " + p.played;
		AudioSource au = o.GetComponent<AudioSource>();
		if (au != null) s += ", sound played " + au.played;
		return s;
	}

	static string Counter(string prefix) {
		return string.Concat(Enumerable.Range(0, 7).Select(i => GameObject.Find(prefix + (6 - i)).GetComponent<SpriteRenderer>().sprite.name));
	}

	static string Status() {
		GoldenNumbers gold = GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>();
		return $"gold [{Counter("Digit")}] per second [{Counter("Dig")}] stage {gold.StagePrograess} levels {string.Join(" ", gold.ArrayOfUpgrades)}";
	}
}
