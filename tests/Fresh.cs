// The base of every test: a fresh engine stand-in, fresh PlayerPrefs and empty pools; the run's
// printed lines are kept in log. xunit runs the tests one at a time.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Fresh
{
	protected List<string> log = new List<string>();

	protected Fresh () {
		Host.Reset();
		S_ObjectSpawner<Transform>.ClearOutDictionary();
		S_ObjectSpawner<Transform, M_GenericBullet>.ClearOutDictionary();
		Host.log = log.Add;
	}

	// The example's game, menu first; play starts the game scene in that mode.
	protected static void Menu (bool phone = false) { Program.Start(phone); }
	protected static void Play (string mode = "Easy_Play", bool phone = false) {
		Menu(phone);
		Do("click " + mode);
		Host.Run(4.6f);
	}
	protected static void Do (string command) { Program.Command(command); }

	// A scene of the test's own, loaded as the engine loads one.
	protected static void Rig (System.Action build) {
		Host.AddLevel(9, "Rig", build);
		Application.LoadLevel(9);
		Host.Step();
		Host.Step();
	}

	protected static GameObject Find (string name) { return GameObject.Find(name); }
	protected static T Find<T> () where T : Object { return (T)Object.FindObjectsOfType(typeof(T)).FirstOrDefault(); }
	protected static Image Img (string name) { return Find(name).GetComponent<Image>(); }
	protected static int Zombies () { return Object.FindObjectsOfType(typeof(DummyScript)).Length; }
	protected static int Pref (string key) { return PlayerPrefs.GetInt(key); }
	protected static Vector3 Player () { return Find("FPS Player Mobile").transform.position; }

	// Mouse button 0 down for one frame.
	protected static void Shoot () { Host.Press("Mouse0", 1); Host.Step(); Host.Press("Mouse0", 0); Host.Step(); }
}
