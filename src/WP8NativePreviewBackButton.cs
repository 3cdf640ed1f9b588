/*
 * Creates a persistent object that remembers the scene loaded when it was created. In any other
 * scene it draws a green Back button near the top right that reloads that scene.
 */
using UnityEngine;

public class WP8NativePreviewBackButton : WPNFeaturePreview
{
	string initalSceneName = "scene";

	public static WP8NativePreviewBackButton Create()
	{
		return new GameObject("BackButton").AddComponent<WP8NativePreviewBackButton>();
	}

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		initalSceneName = Application.loadedLevelName;
	}

	void OnGUI()
	{
		float size = 120;
		// On a 1280-pixel-wide screen the button sits at x 1136, y 24 and is 120 by 48.
		float x = Screen.width - size * 1.2f;
		float y = size * 0.2f;
		if (Application.loadedLevelName.Equals(initalSceneName) == false)
		{
			Color color = GUI.color;
			GUI.color = Color.green;
			if (GUI.Button(new Rect(x, y, size, size * 0.4f), "Back"))
			{
				Application.LoadLevel(initalSceneName);
			}
			GUI.color = color;
		}
	}
}
