/*
 * Walks the menu, the tempo and mode screens, the instructions and the small helper scripts
 * through the example host. The tests check the printed screens, the scenes loaded and what ends
 * up in globalVariables and PlayerPrefs. Commands act on what the host shows: click names a
 * button, tap a kong or a screen point, press a method wired to a button, slide a slider and key a
 * key. A command that fits nothing on screen is printed as such, and the run goes on. Jatka keeps
 * state between runs, so several tests build up unlocked stages over visits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu, the tempo screens, the instructions and the small scripts.</summary>
public class ValikkoTests
{
	[Fact]
	public void MenuWithTheIntroOffSwapsPanelsAndLoadsCalibration()
	{
		// With mode played once before it, the menu comes up with the intro off and its buttons
		// shown at once, unlike the next test's fresh start.
		Apu.Pelaa("mode", "");
		// The info panel hides the kongs, so tapping kong24taps fits nothing; the second
		// settingsNappi click closes settings and shows the kongs again before Endless is clicked.
		string tuloste = Apu.Jatka("alkutekstit", "click infoNappi\ntap kong24taps\nclick settingsNappi\nclick settingsNappi\nclick Endless\nwait 0.1\n");
		Assert.Contains("[infoNappi] | [hsNappi] | [settingsNappi] | Endless | 24 taps | [Endless] | [24 taps]", tuloste);
		Assert.Contains("KONGIT hidden", tuloste);
		Assert.Contains("nothing on the screen fits: tap kong24taps", tuloste);
		Assert.Contains("[Calibrate device] | [Watch intro] | [Quit game]", tuloste);
		Assert.Contains("KONGIT shown", tuloste);
		Assert.Contains("hitTheKongCanvas shown", tuloste);
		// Clicking Endless only shows the kong canvas: no kong walks and no scene loads yet.
		Assert.DoesNotContain("heads for", tuloste);
		Assert.DoesNotContain("scene mode", tuloste);

		tuloste = Apu.Jatka("alkutekstit", "click settingsNappi\nclick Calibrate device\nwait 0.1\n");
		Assert.Contains("scene calibrate", tuloste);
		// Calibrating from the menu leaves game mode 4 behind.
		Assert.Equal(4, globalVariables.gameMode);
		Assert.Contains("scene highscore", Apu.Jatka("alkutekstit", "click hsNappi\nwait 0.1\n"));
		Assert.Contains("quit", Apu.Jatka("alkutekstit", "key escape\n"));
	}

	[Fact]
	public void MenuWithTheIntroOnShowsNothingBeforeTwentySecondsAndTheKongWalks()
	{
		// At 19.9 s the info button is not yet on screen; the screen is first printed at 20.01,
		// and the kongs then walk to their places at x ±1.4, y −3.3.
		string tuloste = Apu.Pelaa("alkutekstit", "wait 19.9\nclick infoNappi\nwait 0.2\n");
		Assert.Contains("nothing on the screen fits: click infoNappi", tuloste);
		Assert.StartsWith("  20.01 screen: [infoNappi]", Apu.Rivi(tuloste, "screen:"));
		Assert.Contains("kongEndless heads for (-1.4, -3.3, 0.0)", tuloste);
		Assert.Contains("kong24taps arrived at (1.4, -3.3, 0.0)", tuloste);
	}

	[Fact]
	public void HittingAKongPicksItsGameAndLeadsThroughTheTempoScreenAndInstructions()
	{
		string tuloste = Apu.Pelaa("alkutekstit", "wait 20.1\nclick 24 taps\nwait 0.1\ntap kong24taps\nwait 0.1\npress Play\nwait 0.1\npress aloitaPeli\nwait 0.1\n");
		var rivit = new[] { "hitTheKongCanvas shown", "scene mode", "scene tutorials", "ohje24 shown", "scene 24taps" };
		// Ordering the lines by where they first appear, then keeping those present, gives back
		// the list unchanged only if all five appear in this order.
		Assert.Equal(rivit, rivit.OrderBy(r => tuloste.IndexOf(r)).Where(r => tuloste.Contains(r)));
		// Hitting the 24-taps kong saves Game Mode 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Game Mode"));
		Apu.Jatka("alkutekstit", "tap kongEndless\n");
		// Tapping kongEndless instead makes the next mode screen lead with Endless.
		Assert.Contains("screen: Endless | ", Apu.Jatka("mode", "wait 1\n"));
	}

	[Fact]
	public void UImodeSetsTheTempoAndAdvancesTheStages()
	{
		string tuloste = Apu.Pelaa("UImode", "slide 120\npress SetTempoSlow\nwait 0.02\n");
		Assert.Contains("tempoBPM: Tempo 120 BPM", tuloste);
		// SetTempoSlow overrides the slider's 120 with 65, which is the last tempoBPM line
		// printed.
		Assert.Equal("Tempo 65 BPM", Apu.Rivi(tuloste, "tempoBPM").Split(": ")[1].Trim());
		Assert.Contains("scene tutorials", Apu.Jatka("UImode", "press Play\n"));
		// Play loads the instructions and raises the saved stage from the 1 that Pelaa set to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("Unlocked"));
		Apu.Jatka("UImode", "press SetTempoSlow\n");
		// Pressing a tempo without Play leaves the stage at 2.
		Assert.Equal(2, globalVariables.unlocked);
		Apu.Jatka("UImode", "press SetTempoFast\nwait 0.02\npress Play\n");
		// Playing at Fast jumps the stage from 2 to 4 and saves 160 BPM; one more Play below takes
		// it to 5.
		Assert.Equal(4, PlayerPrefs.GetInt("Unlocked"));
		Assert.Equal(160, PlayerPrefs.GetInt("Game Tempo"));
		Apu.Jatka("UImode", "press Play\n");
		Assert.Equal(5, globalVariables.unlocked);
		tuloste = Apu.Jatka("UImode", "press SetTempoModerately\nkey escape\nwait 0.01\n");
		Assert.Contains("scene gardenLiteII", tuloste);
		// Escape leaves for gardenLiteII, and Moderately's 100 BPM is already saved by then.
		Assert.Equal(100, PlayerPrefs.GetInt("Game Tempo"));
	}

	[Fact]
	public void ModeUnlocksItsStagesAcrossVisits()
	{
		Apu.Pelaa("h", "");
		// Set by hand after Pelaa has cleared PlayerPrefs, so mode shows the 24-taps text and Play
		// saves the slowest tempo, 65.
		PlayerPrefs.SetInt("Game Mode", 1);
		string tuloste = Apu.Jatka("mode", "wait 1\nclick Play\n");
		Assert.Contains("24 taps | Tap 24 times as accurately as you can!", tuloste);
		Assert.Contains("Tempo 65 BPM | [OK] | [Very Slow] | [Moderately] | [Slow] | [Fast]", tuloste);
		Assert.Contains("scene tutorials", tuloste);
		Assert.Equal(65, PlayerPrefs.GetInt("Game Tempo"));

		tuloste = Apu.Jatka("mode", "wait 1\nclick Fast\nclick Play\n");
		// Fast and Play unlock more tempos: the screen says so and Unlocked goes to 4.
		Assert.Contains("New tempos unlocked! | [OK] | [Very slow]", tuloste);
		Assert.Contains("Tempo 160 BPM", tuloste);
		Assert.Equal(4, PlayerPrefs.GetInt("Unlocked"));

		tuloste = Apu.Jatka("mode", "wait 1\nslide 100\nwait 0.02\n");
		Assert.Contains("<slider 160> | All tempos available!", tuloste);
		Assert.Contains("<slider 100> | Tempo 100 BPM", tuloste);
		// tempoTaso is read from the live mode object after the slide to 100, and holds that
		// tempo's description.
		Assert.Equal("A little faster\nthan adagio\nwalking pace\n(Andante)", Engine.Live<mode>().First().tempoTaso);
		tuloste = Apu.Jatka("mode", "wait 1\nslide 100\nwait 0.02\nclick Main Menu\n");
		Assert.Contains("scene gardenMenu", tuloste);
		Assert.Equal(5, PlayerPrefs.GetInt("Unlocked"));
		// Leaving by Main Menu saves 100 BPM and raises the stage to 5.
		Assert.Equal(100, PlayerPrefs.GetInt("Game Tempo"));
		Assert.Contains("scene mode", Apu.Jatka("mode", "wait 1\nclick OK\n"));
	}

	[Theory]
	[InlineData(1, "ohje24 shown", "scene 24taps")]
	[InlineData(2, "ohjeEndless shown", "scene endless")]
	public void InstructionsShowTheModesTextAndContinueToItsGame(int moodi, string ohje, string peli)
	{
		Apu.Pelaa("h", "");
		// Set after Pelaa's reset to 0 and before Jatka, which keeps it; it is set again below
		// before the tutorials run.
		globalVariables.gameMode = moodi;
		string tuloste = Apu.Jatka("UItutorial", "press aloitaPeli\n");
		Assert.Contains(ohje, tuloste);
		Assert.Contains(peli, tuloste);
		// pelinMoodi leads back to the mode screen.
		Assert.Contains("scene mode", Apu.Jatka("UItutorial", "press pelinMoodi\n"));
		globalVariables.gameMode = moodi;
		tuloste = Apu.Jatka("tutorials", "click Continue\n");
		Assert.Contains(moodi == 1 ? "tap 24 times / as accurately as you can." : "tap in time / as long as you can.", tuloste);
		Assert.Contains(peli, tuloste);
	}

	[Fact]
	public void InstructionsInModeZeroLoadNothing()
	{
		string tuloste = Apu.Pelaa("UItutorial", "press aloitaPeli\nwait 0.1\n") + Apu.Jatka("tutorials", "click Continue\nwait 0.1\n");
		Assert.DoesNotContain("shown", tuloste);
		// Only two lines name a scene across both runs; in mode 0, neither aloitaPeli nor Continue
		// adds one.
		Assert.Equal(2, tuloste.Split('\n').Count(r => r.Contains("scene ")));
		Assert.Contains("scene mode", Apu.Jatka("tutorials", "key escape\n"));
	}

	[Fact]
	public void BeatCircleFlashesOnceABeatAtTheGameTempo()
	{
		Apu.Pelaa("h", "");
		// At 120 BPM a beat is 0.5 s, so the 1.99 s run holds beats at 0, 0.5, 1 and 1.5: four
		// flashes, the first switched off at 0.25 s.
		globalVariables.gameTempo = 120;
		string tuloste = Apu.Jatka("ympyraAnimator", "wait 1.99\n");
		Assert.Equal(4, tuloste.Split('\n').Count(r => r.Contains("ympyraNyt = True")));
		Assert.Contains("   0.25 ympyraAnimator ympyraNyt = False", tuloste);
	}

	[Fact]
	public void FollowTheFingerMovesTowardTheTouch()
	{
		Apu.Pelaa("seuraaSormea", "tap 720 1280\n");
		var sormi = GameObject.Find("seuraaSormea").transform;
		// The tap is at the far corner, 720 × 1280 pixels; after one frame the object has moved
		// only part of the way, y between 0.5 and 0.8.
		Assert.InRange(sormi.position.y, 0.5f, 0.8f);
		Apu.Jatka("seuraaSormea", "tap 720 1280\nwait 0.1\n");
		// A second tap and 0.1 s more bring it onto the point (2.8125, 5, 5), where 2.8125 is 5 ×
		// 720 / 1280; Equals compares exactly, so it must land on that point.
		Assert.Equal(new Vector3(2.8125f, 5, 5), GameObject.Find("seuraaSormea").transform.position);
	}

	[Fact]
	public void TimedRemovalRemovesTheObjectOnceItsTimeIsUp()
	{
		string tuloste = Apu.Pelaa("TGD", "wait 1.9\n");
		Assert.DoesNotContain("destroyed", tuloste);
		// The object is still there at 1.9 s; in a fresh run to 2.1 s it is removed at 2.01, the
		// first printed time after 2 s.
		Assert.Contains("   2.01 TGD destroyed", Apu.Pelaa("TGD", "wait 2.1\n"));
	}
}
