/*
 * Plays the example game from the menu and checks its rules: zombie waves and the banner between
 * them, per-mode first delays, zombie attacks on the player, health and game over, grenades,
 * bullets, the game-over screen and ads. All state is read back through PlayerPrefs keys, the
 * count of DummyScript objects, image states and the loaded level, as simulated time advances.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Fresh
{
	/// <summary>
	/// Fires with 0.3-second gaps until no zombies remain or bullets run out, so it cannot loop
	/// forever.
	/// </summary>
	static void KillAll () { while (Zombies() > 0 && Pref("Bullet_Count") > 0) { Shoot(); Host.Run(0.3f); } }

	[Fact]
	public void WavesSpawnEndWithTheirBannerAndMoveOn () {
		Play();
		Assert.Equal(5, Pref("ZombieCount"));
		// Easy mode's first wave comes 4 seconds in with 5 zombies.
		Host.Run(4f);
		Assert.Equal(5, Zombies());
		KillAll();
		Host.Step();
		// Clearing the wave sets Stop and Round to 1.
		Assert.Equal(new[] { 1, 1 }, new[] { Pref("Stop"), Pref("Round") });
		Host.Run(3.6f);
		Assert.True(Find("Wave 1").activeSelf);
		Assert.InRange(Img("Wave 1").alpha, 1, 100);
		Host.Run(5f);
		Assert.Null(Find("Wave 1"));
		// After the Wave 1 banner fades, WavePoint is 1, Round and Stop are back to 0 and
		// ZombieCount rises to 10, though only 5 zombies spawn 4.1 seconds later.
		Assert.Equal(new[] { 1, 0, 0, 10 }, new[] { Pref("WavePoint"), Pref("Round"), Pref("Stop"), Pref("ZombieCount") });
		Host.Run(4.1f);
		Assert.Equal(5, Zombies());

		PlayerPrefs.SetInt("Round", 2);
		Host.Run(4f);
		// The get_wave_3 button sets WavePoint to 3 at once, and it stays 3.
		Do("click get_wave_3");
		Assert.Equal(3, Pref("WavePoint"));
		Host.Run(5f);
		Assert.Equal(3, Pref("WavePoint"));
		PlayerPrefs.SetInt("WavePoint", 4);
		PlayerPrefs.SetInt("Round", 5);
		// With WavePoint 4 and Round 5 the game-over scene, level 2, loads between 4.9 and 5.1
		// seconds later.
		Host.Run(4.9f);
		Assert.Equal(1, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Theory]
	[InlineData("Medium_Play", 3f)]
	[InlineData("Hard_Play", 2f)]
	public void EachModeHasItsFirstDelay (string mode, float delay) {
		Play(mode);
		Host.Run(delay - 0.1f);
		Assert.Equal(0, Zombies());
		Host.Run(0.2f);
		Assert.Equal(5, Zombies());
	}

	[Fact]
	public void AModeOutsideOneToThreeSpawnsNothing () {
		Menu();
		Do("click Easy_Play");
		// Set after the click but before the game scene runs; with mode 4 no zombie ever spawns in
		// 30 seconds.
		PlayerPrefs.SetInt("Play_Mode", 4);
		Host.Run(30f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, Zombies());
	}

	[Fact]
	public void ZombiesFaceAttackAndDie () {
		Play();
		Host.Run(4f);
		DummyScript zombie = Find<DummyScript>();
		Vector3 toPlayer = Player() - zombie.transform.position;
		// A dot product above 0.99 means the zombie faces the player almost exactly.
		Assert.True(Vector3.Dot(zombie.transform.forward, toPlayer.normalized) > 0.99f);
		Assert.Contains(zombie.GetComponent<RandomTextureGen>().ZombieTexture, t => t == zombie.renderer.material.GetTexture("_MainTex"));

		Host.Run(2.3f);
		// Health falls from 150 to 125 and the bar to 1 - 5 × 0.035 = 0.825; this zombie's audio
		// has played once.
		Assert.Equal(125, Pref("Max_Health"));
		Assert.Equal(1 - 5 * 0.035f, Img("HealthBar").fillAmount, 3);
		Assert.True(Img("Blood 1").enabled && Img("Blood 2").enabled && Img("Blood 3").enabled);
		Assert.Equal(1, zombie.audio.shots);
		Host.Run(1.8f);
		Assert.Equal(0, Img("Blood 3").alpha, 2);
		Host.Run(3.1f);
		Assert.Equal(125, Pref("Max_Health"));
		Host.Run(0.3f);
		// Health stays 125 for 3.1 more seconds, then drops to 100 within 0.3.
		Assert.Equal(100, Pref("Max_Health"));

		zombie.int_attack = 1;
		Host.Step();
		Assert.Equal(1, Pref("ZombieCount_return"));
		Assert.True(zombie.GetComponent<Animator>().GetBool("BackwardDead"));
		Assert.Equal(3, zombie.audio.shots);
		Assert.NotNull(Find("ZombieBlood(Clone)"));
		Host.Run(0.2f);
		// The dead zombie is destroyed within 0.2 seconds and ZombieCount_return stays 1, so it
		// counts once.
		Assert.False(zombie);
		Assert.Equal(1, Pref("ZombieCount_return"));
	}

	[Fact]
	public void ZombiesAttackOnlyThePlayer () {
		Play();
		// Moved 20 units away, with a rigidbody crate in the zombies' path, no damage is taken in
		// 10 seconds.
		Find("FPS Player Mobile").transform.position = new Vector3(20, 1, 0);
		GameObject crate = Scenes.Obj("Crate");
		crate.transform.position = new Vector3(0, 1, 1.5f);
		crate.AddComponent<BoxCollider>().gameObject.AddComponent<Rigidbody>();
		Host.Run(10f);
		Assert.Equal(5, Zombies());
		Assert.Equal(150, Pref("Max_Health"));
	}

	[Fact]
	public void HealthEndsTheGameOnTheHitAfterZero () {
		Play();
		PlayerPrefs.SetInt("Max_Health", 5);
		SplashInstantiator health = Find<SplashInstantiator>();
		health.Health();
		Host.Step();
		// The hit that brings health to 0 stays in the game scene; only the next hit leaves it,
		// hiding the banner and loading level 2 a step later.
		Assert.Equal(new[] { 0, 1 }, new[] { Pref("Max_Health"), Application.loadedLevel });
		Assert.True(SplashCanvasScript.banner.IsOnScreen);
		health.Health();
		Assert.NotNull(Find("BloodSplat(Clone)"));
		Assert.False(SplashCanvasScript.banner.IsOnScreen);
		Host.Step();
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void GrenadesFlyExplodeAndRunOut () {
		Play();
		Host.Run(4f);
		Do("click GrenadeClick");
		// Five grenades at the start, four after one throw; the grenade flies 5 units along z in a
		// second.
		Assert.Equal(4, Pref("Gernade_Count"));
		Transform grenade = Find("Grenade(Clone)").transform;
		float z = grenade.position.z;
		Host.Run(1f);
		Assert.Equal(5, grenade.position.z - z, 1);
		Host.Run(3.1f);
		Assert.NotNull(Find("Explosion(Clone)"));
		Host.Run(0.5f);
		// The explosion kills all five zombies and the grenade is gone.
		Assert.Equal(new[] { 0, 5 }, new[] { Zombies(), Pref("ZombieCount_return") });
		Assert.Null(Find("Grenade(Clone)"));

		for (int i = 0; i < 4; i++) Do("click GrenadeClick");
		// The fifth click finds no grenades and does nothing; the grenade button is swapped for
		// NoGrenadeBtn.
		Do("click GrenadeClick");
		Host.Step();
		Assert.Equal(0, Pref("Gernade_Count"));
		Assert.Equal(4, Object.FindObjectsOfType(typeof(AutoDestruct)).Length);
		Assert.Null(Find("GrenadeBtn"));
		Assert.NotNull(Find("NoGrenadeBtn"));
	}

	[Fact]
	public void ShotsUseBulletsShowTheImpactAndKill () {
		Play();
		Host.Run(4f);
		Shoot();
		Assert.Equal(149, Pref("Bullet_Count"));
		Assert.True(Find("Gun Model").GetComponent<Animation>().IsPlaying("shotSingle"));
		Assert.NotNull(Find("BloodImpact"));
		Assert.Equal(1, Pref("ZombieCount_return"));
		Shoot();
		Host.Run(0.3f);
		// The second shot hits nothing: 148 bullets, still 1 kill, 4 zombies once the dead one is
		// removed.
		Assert.Equal(new[] { 148, 1, 4 }, new[] { Pref("Bullet_Count"), Pref("ZombieCount_return"), Zombies() });

		PlayerPrefs.SetInt("Gun_Stop", 1);
		Shoot();
		// Gun_Stop at 1 blocks firing without spending a bullet.
		Assert.Equal(148, Pref("Bullet_Count"));
		PlayerPrefs.SetInt("Gun_Stop", 0);
		PlayerPrefs.SetInt("Bullet_Count", 1);
		Assert.False(Img("BulletCount").enabled);
		Shoot();
		Shoot();
		// With one bullet, the first shot kills and the second fires nothing; the BulletCount
		// image shows only at zero.
		Assert.Equal(new[] { 0, 2 }, new[] { Pref("Bullet_Count"), Pref("ZombieCount_return") });
		Assert.True(Img("BulletCount").enabled);
	}

	[Fact]
	public void ATouchOnFireShootsOnThePhone () {
		Play(phone: true);
		Host.Run(4f);
		Do("touch Fire");
		Do("lift Fire");
		Assert.Equal(new[] { 149, 1 }, new[] { Pref("Bullet_Count"), Pref("ZombieCount_return") });
	}

	[Theory]
	[InlineData(5, 150, 5, 0)]
	[InlineData(0, 0, 3, 1)]
	public void GameOverShowsTheTextThenFillsTheBarsThenHome (int round, int health, int wavePoint, int text) {
		Menu();
		PlayerPrefs.SetInt("Round", round);
		PlayerPrefs.SetInt("Max_Health", health);
		PlayerPrefs.SetInt("WavePoint", wavePoint);
		Application.LoadLevel(2);
		Host.Run(0.1f);
		Image[] texts = { Img("Win Text"), Img("Loss Text") };
		Assert.True(texts[text].enabled);
		Assert.False(texts[1 - text].enabled);
		Host.Run(5.1f);
		Assert.False(texts[text].enabled);
		Host.Run(2.9f);
		Image[] bars = Enumerable.Range(0, 5).Select(i => Img("WinText " + i)).ToArray();
		Assert.InRange(bars[0].fillAmount, 0.05f, 0.99f);
		Assert.Equal(0, bars[1].fillAmount);
		Host.Run(6.6f);
		Assert.Equal(1, bars[0].fillAmount);
		Assert.InRange(bars[1].fillAmount, 0.05f, 0.99f);
		Assert.Equal(0, bars[2].fillAmount);
		Assert.Null(Find("Home"));
		Host.Run(17.5f);
		Assert.False(Img("WinText 0").enabled);
		Assert.True(Img("WinNum " + wavePoint).enabled);
		Assert.Equal(1, Object.FindObjectsOfType(typeof(Image)).Count(i => i.name.StartsWith("WinNum") && ((Image)i).enabled));
		Assert.NotNull(Find("Home"));
		Do("click Home");
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AdsShowThroughTheStandIns () {
		Play();
		// The banner shows during play and hides at game over; one video plays on reaching level
		// 2.
		Assert.True(SplashCanvasScript.banner.IsOnScreen);
		PlayerPrefs.SetInt("WavePoint", 4);
		PlayerPrefs.SetInt("Round", 5);
		Host.Run(5.2f);
		Assert.False(SplashCanvasScript.banner.IsOnScreen);
		Host.Run(1f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Single(log, "[ad] video shown");

		log.Clear();
		new GameObject("Adz").AddComponent<Adz>();
		Host.Run(1f);
		// Adz shows an interstitial, then a video, within a second.
		Assert.Equal(new[] { "[ad] interstitial shown", "[ad] video shown" }, log.Where(l => l.StartsWith("[ad]")));
	}
}
