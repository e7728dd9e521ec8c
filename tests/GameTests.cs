/*
 * Drives Program through Start and Do, capturing console output per call to check what is drawn,
 * logged and saved. Each test instance points PLAYERPREFS at a fresh temporary file before
 * Program.Start, and PlayerPrefs loads that file on first access. Match taps Play and then the M24
 * on the menu, which loads the match level at the end of that frame. Tests run one at a time
 * because Engine, Input, Console and PlayerPrefs are static and shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays typed commands into the example, as its start command does, with prefs of its own.
public class GameTests
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

	public GameTests() => NextRun();

	void NextRun()
	{
		// On a second call the path is unchanged, so PlayerPrefs keeps its in-memory values rather
		// than rereading the file; the tests that call NextRun again Save first.
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Program.Start();
	}

	static string Play(params string[] commands)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (var command in commands)
			Program.Do(command);
		return output.ToString();
	}

	/// <summary>
	/// The taps land at (360, 240) and then (240, 288) in pixels.
	/// </summary>
	static string Match(params string[] commands) => Play(new[] { "tap 0.45 0.5", "tap 0.3 0.6" }.Concat(commands).ToArray());

	static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

	[Fact]
	public void MenuStartShowsAdsStoresUnsetKeysAndRestoresSound()
	{
		File.WriteAllText(prefs, "Sound=muted\n");
		var output = Play("wait 0.1", "screen");
		Assert.Contains("AdMob interstitial shown\nAdMob banner 320x50 shown at Bottom\n", output);
		Assert.Contains("musicOff", output);
		Assert.Contains("volume 0 pause", output);
		Assert.Equal(new[] { "Sound=muted", "TotalCash=0", "Map2Status=0", "Weapon2Status=0", "CurrentWeapon=0" }, File.ReadAllLines(prefs));
	}

	[Fact]
	public void MusicButtonTogglesAndHoldsInTheNextRun()
	{
		Assert.Contains("volume 0 pause True", Play("tap 0.45 0.67", "wait 0.1", "screen"));
		Assert.Equal("muted", PlayerPrefs.GetString("Sound"));
		PlayerPrefs.Save();
		NextRun();
		Assert.Contains("musicOff", Play("wait 0.1", "screen"));
		Assert.Contains("volume 0.8 pause False", Play("tap 0.45 0.67", "wait 0.1", "screen"));
		Assert.Equal("enabled", PlayerPrefs.GetString("Sound"));
	}

	[Fact]
	public void MoreAppsPrintsTheStoreAddress()
	{
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", Play("tap 0.45 0.8"));
	}

	[Fact]
	public void PlayOpensTheRiflesAndBackReturns()
	{
		Assert.Contains("texWeaponBG", Play("tap 0.45 0.5", "screen"));
		// (40, 432) in pixels.
		var output = Play("tap 0.05 0.9", "screen");
		Assert.Contains("texMainBG", output);
		Assert.DoesNotContain("texWeaponBG", output);
	}

	[Fact]
	public void M24StartsTheMatch()
	{
		Assert.Contains("Activity indicator started", Match());
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentWeapon"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LockedRifleDoesNothingBelow1500Cash()
	{
		var output = Play("tap 0.45 0.5", "tap 0.8 0.6", "screen");
		Assert.Contains("weaponM24SemiLock", output);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("Weapon2Status"));
	}

	[Fact]
	public void EscapeOpensTheQuitDialog()
	{
		Assert.Contains("quitDB", Play("key Escape", "screen"));
		Assert.Equal("muted", PlayerPrefs.GetString("Sound"));
		// Tapping (480, 250) closes the dialog and sets Sound back to enabled.
		Assert.DoesNotContain("quitDB", Play("tap 0.6 0.52", "screen"));
		Assert.Equal("enabled", PlayerPrefs.GetString("Sound"));
		// Tapping (336, 250) with the dialog open quits.
		Play("key Escape", "tap 0.42 0.52");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundScriptSetsFullVolumeUnlessMuted()
	{
		Assert.Contains("volume 1 pause False", Match("wait 0.1", "screen"));
	}

	[Fact]
	public void HudShowsScoreAndClock()
	{
		var output = Match("wait 0.5", "screen");
		Assert.Contains("    0 (", output);
		// The clock starts at 80 s and counts down in game time, so 10 s later it reads 01:10.
		Assert.Contains("01:20 (", output);
		Assert.Contains("01:10 (", Play("wait 10", "screen"));
	}

	[Fact]
	public void FireKillsOneEnemyEach1Point5Seconds()
	{
		// With the M24's 1.5 s between shots, a 1 s hold fires once and each 1.5 s hold fires once
		// more.
		Assert.Contains("    1 (", Match("hold 0.86 0.86 1", "screen"));
		Assert.Contains("    2 (", Play("hold 0.86 0.86 1.5", "screen"));
		Assert.Contains("    3 (", Play("hold 0.86 0.86 1.5", "screen"));
	}

	[Fact]
	public void ScopeTogglesTheFieldOfView()
	{
		Match();
		Assert.Equal(60, Camera.main.fieldOfView);
		Play("tap 0.93 0.66");
		Assert.Equal(20, Camera.main.fieldOfView);
		// The wait is needed because Zoom ignores a call within 0.5 s of the last one, and a tap
		// lasts only two frames.
		Play("wait 1", "tap 0.93 0.66");
		Assert.Equal(60, Camera.main.fieldOfView);
	}

	[Fact]
	public void PauseStopsTheClockAndItsButtonsResumeRestartOrLeave()
	{
		var output = Match("wait 2", "key Escape", "wait 5", "screen");
		Assert.Contains("AdMob interstitial shown", output);
		Assert.Contains("pauseDB", output);
		Assert.Contains("01:18 (", output);
		output = Play("tap 0.32 0.52", "wait 5", "screen");
		Assert.DoesNotContain("pauseDB", output);
		Assert.Contains("01:13 (", output);
		// Fire briefly, open the pause dialog at (760, 38) and restart at (400, 250): the score is
		// back to 0 and the clock is 5.5 s below 80.
		output = Play("hold 0.86 0.86 0.1", "tap 0.95 0.08", "tap 0.5 0.52", "wait 5.5", "screen");
		Assert.Contains("    0 (", output);
		Assert.Contains("01:15 (", output);
		// The button at (544, 250) leaves for the menu, level 0.
		Play("tap 0.95 0.08", "tap 0.68 0.52");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void WavesBringTheirEnemiesAndRestartTheClock()
	{
		var output = Match("hold 0.86 0.86 8", "screen");
		Assert.True(Find("wavePoint2").activeSelf);
		Assert.Contains("01:10 (", output);
		Assert.Contains("01:05 (", Play("wait 5", "screen"));
		Assert.Contains("01:00 (", Play("hold 0.86 0.86 21.2", "screen"));
		Assert.True(Find("wavePoint3").activeSelf);
		Play("hold 0.86 0.86 30");
		Assert.Equal(4, PlayerPrefs.GetInt("WavePoints"));
		// This is wave 1's first enemy, built at z 5 with a target of z 2, so z below 5 shows that
		// it was sent walking again.
		var enemy = Camera.main.GetComponent<GameGUI>().enemyArrayWave4[0];
		Assert.True(enemy.collider.enabled);
		Assert.True(enemy.transform.position.z < 5);
	}

	[Theory]
	[InlineData("tap 0.42 0.52", 1, "01:19 (")]
	[InlineData("tap 0.6 0.52", 0, "texMainBG")]
	public void CompletionAt45KillsOffersRestartAndMainMenu(string button, int level, string shown)
	{
		// A hit disables the collider and a raycast skips disabled ones, so the 41 built enemies
		// alone cannot give 45; at least four hits fall on enemies re-enabled by ResetHits.
		Assert.Contains("Your Score: 45", Match("hold 0.86 0.86 70", "screen"));
		var output = Play(button, "wait 1.5", "screen");
		Assert.DoesNotContain("Your Score", output);
		Assert.Contains(shown, output);
		Assert.Equal(level, Application.loadedLevel);
	}

	[Fact]
	public void BestScoreRisesOnlyPastTotalCashAndHolds()
	{
		// A 2 s hold fires at 0 and 1.5 s, two kills; the second run's 1 s hold gives one kill,
		// below the stored 2.
		Match("hold 0.86 0.86 2");
		PlayerPrefs.Save();
		NextRun();
		Match("hold 0.86 0.86 1");
		Assert.Equal(2, PlayerPrefs.GetInt("TotalCash"));
	}

	[Fact]
	public void TimeOutKeepsTheClockAtZeroAndFireAndScopeUntilRestart()
	{
		// 81 s passes the 80 s clock; after the time-out, Escape no longer opens the pause dialog.
		var output = Match("wait 81", "key Escape", "screen");
		Assert.Contains("AdMob interstitial shown\nHeyzap interstitial shown", output);
		Assert.Contains("00:00 (", output);
		Assert.DoesNotContain("pauseDB", output);
		Assert.Contains("    1 (", Play("hold 0.86 0.86 0.5", "tap 0.93 0.66", "screen"));
		Assert.Equal(20, Camera.main.fieldOfView);
		// After a restart from the pause dialog, Escape opens pauseDB again.
		Assert.Contains("pauseDB", Play("tap 0.95 0.08", "tap 0.5 0.52", "wait 1", "key Escape", "screen"));
	}
}
