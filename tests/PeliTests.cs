/*
 * Plays the rounds of the rhythm game and the calibration, with taps that Apu.Napauta places at
 * computed clock times, then checks the printed lines and the timings left in globalVariables.
 * Beats come every 60/bpm seconds, and each scene's first beat falls at its own offset: 1 s in
 * 24taps and endless, 0 in endlessA, 0.8 s in gameOS. Taps that count start on the ninth beat, so
 * most lists of taps are built from there.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rhythm game's rounds and the calibration, played through the example's scenes.</summary>
public class PeliTests
{
	[Fact]
	public void TwentyFourTapsOnTheBeatReachTheScoreScene()
	{
		// Beats 9 to 32 at 94 BPM, each tapped 0.5 s late, which matches the delay Pelaa puts in
		// globalVariables.viive.
		var tapit = Apu.Iskut(94, 9, 24).Select(t => t + 0.5).ToArray();
		string tuloste = Apu.Pelaa("h", Apu.Napauta(0.01, tapit) + "wait 0.1\n");
		Assert.Contains("sound 94", tuloste);
		Assert.Contains("UIcountDownSprite sprite numerot8", tuloste);
		Assert.Contains("vielaTaps: (24 taps left)", tuloste);
		Assert.Contains("vielaTaps: (23 taps left)", tuloste);
		Assert.Contains("vielaTaps: (1 taps left)", tuloste);
		Assert.Contains("scene score", tuloste);
		// The first counted beat is the ninth, at 1 + 8 × 60/94 ≈ 6.11 s, and its tap 0.5 s later
		// is at 6.61 s.
		Assert.Equal(6.11f, globalVariables.metronomiAika0, 2);
		Assert.Equal(6.61f, globalVariables.pelaajanAika0, 2);
		Assert.Equal(globalVariables.metronomiAika0 + 23 * 60f / 94, globalVariables.metronomiAika23, 1);
		Assert.Equal(globalVariables.metronomiAika23 + 0.5f, globalVariables.pelaajanAika23, 1);
	}

	[Fact]
	public void TapsBeforeBeatEightAreIgnored()
	{
		// Taps at 2, 3 and 5 s all come before beat eight at 1 + 7 × 60/94 ≈ 5.47 s, so the
		// counter never leaves 24.
		string tuloste = Apu.Pelaa("h", Apu.Napauta(0.01, 2, 3, 5) + "wait 1.5\n");
		Assert.Contains("vielaTaps: (24 taps left)", tuloste);
		Assert.DoesNotContain("23 taps left", tuloste);
	}

	[Theory]
	[InlineData("endless")]
	[InlineData("endlessA")]
	public void KeepingTimeRunsOnAndAMissedBeatEndsAfterTheGraceDelay(string skripti)
	{
		// At 44 BPM, the tempo used when none is saved, endless has its first beat 1 s in and
		// endlessA has it at 0.
		double alku = skripti == "endless" ? 1 : 0;
		var iskut = Enumerable.Range(0, 20).Select(k => alku + k * 60.0 / 44).ToArray();
		// Six taps, each 0.1 s late, fall on beat indices 8 to 13; index 14 and all later beats go
		// untapped.
		string tuloste = Apu.Pelaa(skripti, Apu.Napauta(0.01, iskut.Skip(8).Take(6).Select(t => t + 0.1).ToArray()) + "wait 4\n");
		Assert.Contains("Latenssi game over", tuloste);
		Assert.DoesNotContain("HÄTIKÖINYT", tuloste);
		var loppu = tuloste.Split('\n').First(r => r.Contains("Latenssi game over"));
		// The round ends 0.5 s after index 15, the second untapped beat, and scoreTime runs from
		// index 8. That gives 7 × 60/44 + 0.5 ≈ 10.05 s, shown as 00:10, and the game-over time is
		// read from the line's first field.
		Assert.Equal(iskut[15] + 0.5, double.Parse(loppu.Trim().Split(' ')[0]), 0.02);
		Assert.Equal(iskut[15] + 0.5 - iskut[8], globalVariables.scoreTime, 0.02);
		Assert.Contains("scene score", tuloste);
		Assert.Contains("sunScoreTxt: Time: 00:10", tuloste);
	}

	[Fact]
	public void OneTapTooManyEndsEndlessAtOnce()
	{
		// Iskut(44, 8, 3) gives beats 8, 9 and 10, each tapped 0.1 s late; Iskut(44, 10, 1) is
		// beat 10 again, tapped a second time 0.3 s after it.
		var iskut = Apu.Iskut(44, 8, 3).Select(t => t + 0.1).Append(Apu.Iskut(44, 10, 1)[0] + 0.3).ToArray();
		string tuloste = Apu.Pelaa("endless", Apu.Napauta(0.01, iskut) + "wait 0.1\n");
		Assert.Contains("HÄTIKÖINYT", tuloste);
		Assert.Contains("scene score", tuloste);
		// scoreTime runs from beat 9 to the extra tap, so it is beat 10 + 0.3 − beat 9 = 60/44 +
		// 0.3 ≈ 1.66 s.
		Assert.Equal(60.0 / 44 + 0.3, globalVariables.scoreTime, 0.02);
	}

	[Theory]
	[InlineData("endless", 1, "scene tutorials")]
	[InlineData("endlessA", 0, "scene tutorials")]
	[InlineData("gameOS", 0.8, "Time: 00:00 | [Continue]")]
	public void RushingOnBeatEightEndsTheRoundWithNoTime(string skripti, double alku, string loppu)
	{
		// Jatka does not reset, so the scene under test starts from whatever this endless run left
		// in globalVariables and PlayerPrefs.
		Apu.Pelaa("endless", "wait 0.1\n");
		// alku is where the scene's first beat falls, so beat eight of endless is at 1 + 7 × 60/44
		// ≈ 10.55 s.
		double isku8 = alku + 7 * 60.0 / 44;
		string tuloste = Apu.Jatka(skripti, Apu.Napauta(0.01, isku8 + 0.05, isku8 + 0.25) + "wait 0.1\n");
		Assert.Contains(loppu, tuloste);
		Assert.DoesNotContain("scene score", tuloste);
	}

	[Fact]
	public void EndlessWithNoTapGoesBackToTheInstructions()
	{
		string tuloste = Apu.Pelaa("endless", "wait 16\n");
		Assert.Contains("Latenssi game over", tuloste);
		Assert.Contains("scene tutorials", tuloste);
		Assert.Contains("ohjeEndless shown", tuloste);
	}

	[Fact]
	public void CalibrationFromTheMenuShowsTheMeanDelayAndSavesIt()
	{
		// Eight markers 2.5 s apart from 20.25 s, each tapped 0.12 s late; the screen shows this
		// as 120 ms and saves 0.12 as Viive.
		var markerit = Enumerable.Range(0, 8).Select(k => 20.25 + k * 2.5 + 0.12).ToArray();
		// With the intro on, which Pelaa sets, the menu shows nothing until 20 s, so the clicks
		// begin at 20.1.
		string tuloste = Apu.Pelaa("alkutekstit", "wait 20.1\nclick settingsNappi\nclick Calibrate device\nwait 0.01\nclick Begin!\n"
			+ Apu.Napauta(20.25, markerit) + "wait 0.1\nclick Continue\nwait 0.1\n");
		Assert.Contains("Calibration determines the amount of video latency", tuloste);
		Assert.Contains("pelaajanIskunNumeroTxt: 1", tuloste);
		Assert.Contains("CURRENT DELAY IS 120 MS", tuloste);
		Assert.Contains("scene gardenLiteII", tuloste);
		Assert.Equal(0.12f, PlayerPrefs.GetFloat("Viive"), 3);
	}

	[Fact]
	public void ACalibrationTapLaterThanEightTenthsIsTooSoonAndNotCounted()
	{
		string tuloste = Apu.Pelaa("h", "");
		// These are set after Pelaa's reset and before Jatka, which keeps them for calibrateOS.
		globalVariables.gameMode = 3;
		globalVariables.gameTempo = 24;
		// The 0.9 s tap is past the 0.8 s limit and shows Too soon! without counting; the 2.6 s
		// tap counts, and the counter is printed as 7 but never as 6.
		tuloste = Apu.Jatka("calibrateOS", Apu.Napauta(0.01, 0.9, 2.6) + "wait 0.1\n");
		Assert.Contains("pelaajanIskunNumeroTxt: Too soon!", tuloste);
		Assert.Contains("pelaajanIskunNumeroTxt: 7", tuloste);
		Assert.DoesNotContain("pelaajanIskunNumeroTxt: 6", tuloste);
	}
}
