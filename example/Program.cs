// The start: does the engine's part for the game's scripts. It registers the four scenes with the
// engine stand-in, loads scene 0 and runs frames, fed by commands on standard input, one a line:
//   click NAME | wait SECONDS | key NAME VALUE | touch BUTTON | drag BUTTON DX DY | lift BUTTON | look | quit
// Give "phone" as the argument for the Android platform, whose controls are touches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	static Dictionary<string, int> fingers = new Dictionary<string, int>();
	static Dictionary<int, Vector2> at = new Dictionary<int, Vector2>();

	public static void Main (string[] args) {
		Start(args.Contains("phone"));
		Console.WriteLine("Commands: click NAME, wait SECONDS, key NAME VALUE, touch BUTTON, drag BUTTON DX DY, lift BUTTON, look, quit");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			if (line.Trim() == "") continue;
			try { Console.Write(Command(line)); }
			catch (Exception e) { Console.WriteLine("? " + e.Message); }
		}
	}

	public static void Start (bool phone) {
		Host.Reset();
		fingers.Clear();
		Application.platform = phone ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer;
		Scenes.Register();
		Application.LoadLevel(0);
		Host.Step();
		Host.Step();
	}

	// Runs one command; touches step one frame so that each phase is seen.
	public static string Command (string line) {
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (w[0]) {
		case "click":
			MonoBehaviour script = Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>()
				.First(b => b.GetType().GetMethod(w[1], BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null) != null);
			script.GetType().GetMethod(w[1], Type.EmptyTypes).Invoke(script, null);
			return "";
		case "wait": Host.Run(Number(w[1])); return "";
		case "key": Host.Press(string.Join(" ", w, 1, w.Length - 2), Number(w[w.Length - 1])); return "";
		case "touch":
			Camera gui = GameObject.Find("GUI Camera").GetComponent<Camera>();
			int id = fingers.Count == 0 ? 1 : fingers.Values.Max() + 1;
			fingers[w[1]] = id;
			at[id] = gui.WorldToScreenPoint(GameObject.Find(w[1]).transform.position);
			Host.Touch(id, at[id]);
			break;
		case "drag":
			at[fingers[w[1]]] += new Vector2(Number(w[2]), Number(w[3]));
			Host.Touch(fingers[w[1]], at[fingers[w[1]]]);
			break;
		case "lift": Host.Lift(fingers[w[1]]); fingers.Remove(w[1]); break;
		case "look": return Look();
		default: return "? unknown command\n";
		}
		Host.Step();
		return "";
	}

	static float Number (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static string Look () {
		string s = "scene " + Application.loadedLevel + " at " + Time.time.ToString("F1") + " s\n";
		foreach (GameObject g in Object.FindObjectsOfType(typeof(Transform)).Select(t => ((Transform)t).gameObject)) {
			Image[] shown = g.GetComponentsInChildren<Image>().Where(i => i.gameObject == g && i.enabled).ToArray();
			if (shown.Length > 0) s += "  " + g.name + string.Concat(shown.Select(i => " (fill " + i.fillAmount.ToString("F2") + ", alpha " + i.alpha.ToString("F2") + ")")) + "\n";
		}
		GameObject player = GameObject.Find("FPS Player Mobile");
		if (player != null) s += "  player at " + player.transform.position + " facing " + player.transform.eulerAngles + "\n";
		s += "  zombies: " + Object.FindObjectsOfType(typeof(DummyScript)).Length + "\n";
		s += "  " + string.Join(", ", PlayerPrefs.All().OrderBy(p => p.Key).Select(p => p.Key + " " + p.Value)) + "\n";
		return s;
	}
}
