/*
 * Covers the menu scene and its neighbours: a Home click resetting the run, story pages stepped
 * forward and back, difficulty buttons loading the game after the loading image, credits timing,
 * scene buttons and a back button kept across scene loads. Assertions read image states,
 * PlayerPrefs, log lines and the loaded level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Fresh
{
	/// <summary>
	/// Enabled state of the six story images, in order.
	/// </summary>
	static bool[] Pages () { return Enumerable.Range(0, 6).Select(i => Img("Story " + i).enabled).ToArray(); }

	[Fact]
	public void MenuStartResetsTheRunAndShowsTheFirstPage () {
		Menu();
		PlayerPrefs.SetInt("WavePoint", 3);
		PlayerPrefs.SetInt("Max_Health", 0);
		PlayerPrefs.SetInt("Bullet_Count", 2);
		Do("click Home");
		Host.Run(0.1f);
		// Home resets the run keys: zeros, except 150 health, 150 bullets and 5 grenades.
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 150, 0, 150, 5 },
			new[] { "WavePoint", "ZombieCount", "ZombieCount_return", "Round", "Stop", "Max_Health", "Gun_Stop", "Bullet_Count", "Gernade_Count" }.Select(Pref));
		Assert.Equal(new[] { true, false, false, false, false, false }, Pages());
		Assert.False(Img("Loading").enabled);
		Assert.Null(Find("Btn"));
		Assert.Null(Find("LevelBtns"));
	}

	[Fact]
	public void StoryPagesStepForwardAndBack () {
		Menu();
		Do("click Next");
		Assert.True(Find("Btn").activeSelf);
		// Only the first Next shows an interstitial; five more reach page 5 and show LevelBtns.
		Assert.Single(log, "[ad] interstitial shown");
		for (int i = 0; i < 5; i++) Do("click Next");
		Assert.True(Pages()[5]);
		Assert.True(Find("LevelBtns").activeSelf);
		Assert.Single(log, "[ad] interstitial shown");

		Do("click Back");
		// Pages stack: after Back, pages 0 to 4 stay on and only page 5 turns off.
		Assert.Equal(new[] { true, true, true, true, true, false }, Pages());
		Assert.Null(Find("LevelBtns"));
		for (int i = 0; i < 5; i++) Do("click Back");
		Assert.Null(Find("Btn"));
		Assert.True(Pages()[0]);
	}

	[Theory]
	[InlineData("Easy_Play", 1)]
	[InlineData("Medium_Play", 2)]
	[InlineData("Hard_Play", 3)]
	public void DifficultyLoadsTheGameAfterTheLoadingImage (string button, int mode) {
		Menu();
		Do("click " + button);
		Assert.Equal(mode, Pref("Play_Mode"));
		Assert.True(Img("Loading").enabled);
		// The game scene, level 1, loads between 4.4 and 4.6 seconds after the click.
		Host.Run(4.4f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuButtonsLeadToTheirScenes () {
		Menu();
		MainMenu first = Find<MainMenu>();
		Do("click Home");
		Host.Step();
		// Home reloads level 0, so the old MainMenu is destroyed.
		Assert.False(first);
		Assert.Equal(0, Application.loadedLevel);
		Do("click Exit");
		Assert.True(Host.quit);
		Do("click Credits");
		Host.Step();
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void CreditsShowEachImageInTurnThenReturnToTheMenu () {
		Menu();
		Do("click Credits");
		Host.Step();
		Host.Step();
		float start = Time.time;
		// Credit images appear at 2, 6.5, 11 and 15.5 seconds, 4.5 apart, and are about half faded
		// 2.5 seconds later; the menu returns between 21.4 and 21.6.
		float[] times = { 2f, 6.5f, 11f, 15.5f };
		for (int i = 0; i < 4; i++) {
			Host.Run(times[i] - 0.1f - (Time.time - start));
			Assert.False(Img("Credit " + i).enabled);
			Host.Run(0.2f);
			Assert.True(Img("Credit " + i).enabled);
			Host.Run(2.5f);
			Assert.InRange(Img("Credit " + i).alpha, 0.4f, 0.6f);
		}
		Host.Run(21.4f - (Time.time - start));
		Assert.Equal(3, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void SceneButtonsLoadTheirScenes () {
		Menu();
		Main main = Find("Canvas").AddComponent<Main>();
		main.Relaod();
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);
		Assert.Null(Find<Main>());
		int[] scenes = new int[3];
		string[] buttons = { "Admob", "ShareAndroid", "HyzApp" };
		for (int i = 0; i < 3; i++) {
			// Main is added again before each click because the scene load removes it; Admob,
			// ShareAndroid and HyzApp load levels 1, 2 and 3.
			Find("Canvas").AddComponent<Main>();
			Do("click " + buttons[i]);
			Host.Step();
			scenes[i] = Application.loadedLevel;
		}
		Assert.Equal(new[] { 1, 2, 3 }, scenes);
	}

	[Fact]
	public void BackButtonPersistsAndReturnsToTheFirstScene () {
		Menu();
		MainMenu menu = Find<MainMenu>();
		WP8NativePreviewBackButton.Create();
		Host.ClickGui("Back");
		Host.Step();
		// On the menu scene Back does not reload, so the menu survives; after Credits the
		// BackButton persists and returns to level 0.
		Assert.True(menu);
		Do("click Credits");
		Host.Step();
		Assert.NotNull(Find("BackButton"));
		Host.ClickGui("Back");
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);
	}
}
