/*
 * Plays rounds that end on the score screens and checks what they print, what the replacement
 * server from Apu.Palvelimella then holds, and what PlayerPrefs keeps. Later runs in a test use
 * Jatka, so both the server's lists and the saved record build up across runs. A post is taken
 * only when the server's secret matches the "YOUR_SECRET_KEY" that Apu.Lisaa hashes with. Without
 * a server, the tests check each screen's error text and that the player can still go on.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The score screens, the game-and-score screen and the highscore list, with the replacement
/// server and without it.</summary>
public class PisteTests
{
	[Fact]
	public void ScoreAfterTwentyFourTapsIsPostedAndThePlayersLineIsPickedOut()
	{
		var palvelin = Apu.Palvelimella();
		// A 24-taps round with every tap 0.02 s past beat plus delay; typing a name and pressing
		// NappiContinue posts the score.
		string tuloste = Apu.Pelaa("h", Apu.Kierros(0.02) + "type Anna\npress NappiContinue\nwait 0.1\n");
		// Sums over the 24 saved pairs how far each tap is off once the 0.5 s delay is taken out,
		// in milliseconds: about 24 × 20 = 480 ms for taps 0.02 s late, and the :# format prints
		// it as a whole number.
		float odotettu = Enumerable.Range(0, 24).Sum(i => Math.Abs(Aika("pelaajanAika", i) - Aika("metronomiAika", i) - 0.5f)) * 1000;
		// Substring(8) drops the seven-character clock time and its space from the start of the
		// printed line.
		Assert.Equal($"sunScoreTxt: Your new record! / {odotettu:#} ms", Apu.Rivi(tuloste, "sunScoreTxt: Your").Substring(8).Trim());
		Assert.Contains("ennatysListaus: 1 Anna ", tuloste);
		// Split(": ")[1] takes the text after the object's name, here the player's own highlighted
		// line.
		Assert.StartsWith("1 Anna", Apu.Rivi(tuloste, "ennatysListausKorostus").Split(": ")[1]);

		// Ville's taps are 0.1 s late, so he ranks below Anna and sets no record; in the highlight
		// his line is second, after an empty first slot.
		tuloste = Apu.Jatka("h", Apu.Kierros(0.1) + "type Ville\npress NappiContinue\nwait 0.1\n");
		Assert.Contains("sunScoreTxt: Your Score", tuloste);
		Assert.Contains("ennatysListaus: 1 Anna ", tuloste);
		Assert.Equal(" / 2 Ville", Apu.Rivi(tuloste, "ennatysListausKorostus").Split(": ")[1].Substring(0, 10));
		Assert.Equal((200, "2"), palvelin.Vastaa("/MOT/getposition.php?id=2&order=asc"));

		tuloste = Apu.Jatka("h", Apu.Kierros(0.01) + "type Eero\npress NappiTryAgain\nwait 0.1\n");
		Assert.Contains("scene 24taps", tuloste);
		// Asked by id in ascending order, the second post ranks 2 and the third, Eero's round 0.01
		// s late, ranks 1; NappiTryAgain still posts and saves his name before loading 24taps.
		Assert.Equal((200, "1"), palvelin.Vastaa("/MOT/getposition.php?id=3&order=asc"));
		Assert.Equal("Eero", PlayerPrefs.GetString("BestNameLevelBPM94GAMEMODE1"));
	}

	/// <summary>
	/// Reads the numbered static fields pelaajanAika0..23 and metronomiAika0..23 by name through
	/// reflection.
	/// </summary>
	static float Aika(string nimi, int i) => (float)typeof(globalVariables).GetField(nimi + i).GetValue(null);

	[Fact]
	public void EndlessRunsOfDifferentLengthsAreListedLongestFirst()
	{
		Apu.Palvelimella();
		// Kestavyys(3) taps beat indices 8 to 10; the run ends 0.5 s after index 12, so it lasts 4
		// × 60/44 + 0.5 ≈ 5.95 s and shows as 00:05.
		string tuloste = Apu.Pelaa("endless", Apu.Kestavyys(3) + "type Anna\npress NappiContinue\nwait 0.1\n");
		Assert.Contains("sunScoreTxt: Time: 00:05", tuloste);
		Assert.Contains("YourNewRecord shown", tuloste);
		Assert.StartsWith("1 Anna 5.", Apu.Rivi(tuloste, "ennatysListausKorostus").Split(": ")[1]);

		tuloste = Apu.Jatka("endless", Apu.Kestavyys(6) + "type Ville\npress NappiContinue\nwait 0.1\n");
		// Six taps reach index 13 and end at index 15: 7 × 60/44 + 0.5 ≈ 10.05 s, longer than
		// Anna's 5.95 s.
		Assert.Contains("Ennätys ok! Parempi kuin ennen.", tuloste);
		Assert.Contains("sunScoreTxt: Time: 00:10", tuloste);
		// The endless list puts the longest time first, while in the 24-taps list the lowest error
		// leads.
		Assert.Matches("ennatysListaus: 1 Ville 10\\.[0-9]+ / 2 Anna 5\\.", Apu.Rivi(tuloste, "ennatysListaus:"));

		tuloste = Apu.Jatka("endless", Apu.Kestavyys(1) + "wait 0.1\n");
		Assert.DoesNotContain("YourNewRecord shown", tuloste);
		// One tap ends the run at index 10: 2 × 60/44 + 0.5 ≈ 3.23 s, which beats neither saved
		// time, so no record is shown.
		Assert.Contains("sunScoreTxt: Time: 00:03", tuloste);
	}

	[Fact]
	public void ALowerRankShowsTheListFromThreeRanksAboveIt()
	{
		var palvelin = Apu.Palvelimella();
		// Twelve posts at 94 BPM in mode 1, scored 0.01 to 0.12, all below Anna's, so she comes
		// 13th.
		for (int i = 1; i <= 12; i++) Apu.Lisaa(palvelin, "Pelaaja" + i, $"0.{i:00}", 94, 1);
		string tuloste = Apu.Pelaa("h", Apu.Kierros(0.02) + "type Anna\npress NappiContinue\nwait 0.1\n");
		// Rank 13 is listed from rank 10, three places above it; the highlight line keeps the same
		// six slots with only hers filled.
		Assert.Matches("ennatysListaus: 10 Pelaaja10 0.10 / 11 Pelaaja11 0.11 / 12 Pelaaja12 0.12 / 13 Anna ", Apu.Rivi(tuloste, "ennatysListaus:"));
		Assert.Matches("ennatysListausKorostus:  /  /  / 13 Anna [0-9.]+ /  / $", Apu.Rivi(tuloste, "ennatysListausKorostus"));
	}

	[Fact]
	public void AScoreWithAWrongHashIsRefused()
	{
		// With a different secret on the server, the hash the game sends does not match and
		// nothing is stored, so the list for 94 BPM mode 1 comes back empty.
		var palvelin = Apu.Palvelimella("toinen salaisuus");
		string tuloste = Apu.Pelaa("h", Apu.Kierros(0.02) + "press NappiContinue\nwait 0.1\n");
		Assert.Equal((200, ""), palvelin.Vastaa("/MOT/display.php?bpm=94&game_mode=1&order=asc"));
		// The list request then fails with 404, and the screen prints that error and keeps its
		// loading text.
		Assert.Contains("There was an error getting the high score: 404 Not Found", tuloste);
		Assert.Contains("ennatysListaus: Loading scores / (Internet access required)", tuloste);
	}

	[Fact]
	public void WithoutTheServerTheScoreScreenTakesItsErrorPathAndLetsThePlayerGoOn()
	{
		Apu.IlmanPalvelinta();
		// No name is typed; Continue is pressed twice, and the checks need only that the button
		// shows and that the mode scene loads.
		string tuloste = Apu.Pelaa("endless", Apu.Kestavyys(3) + "press NappiContinue\nwait 0.1\npress NappiContinue\nwait 0.1\n");
		Assert.Contains("There was an error posting the high score", tuloste);
		Assert.Contains("ennatysListaus: Loading scores / (Internet access required)", tuloste);
		Assert.Contains("ContinueNappi shown", tuloste);
		Assert.Contains("scene mode", tuloste);
	}

	[Theory]
	[InlineData("scoreAnna", "click Continue")]
	[InlineData("skriptiVarasto", "press NappiContinue")]
	public void TheStoredScoreScreensFillTheirBarsPostAndList(string skripti, string jatka)
	{
		Apu.Palvelimella();
		// Kierros(-0.02) taps every beat 0.02 s early, which the stored screens report as too
		// fast; the 12 s wait gives them time to fill their bars before the name is typed.
		string tuloste = Apu.Pelaa("h", Apu.Kierros(-0.02)) + Apu.Jatka(skripti, $"wait 12\ntype Anna\n{jatka}\nwait 0.1\n");
		Assert.Contains("Too fast!", tuloste);
		Assert.Matches("Your Score / [0-9]+ ms", tuloste);
		Assert.Contains("1\tAnna\t0.", tuloste);
		Apu.Pelaa("h", Apu.Kierros(-0.02));
		PlayerPrefs.DeleteAll(); // the score scene after the round took the record; this one sets it anew
		// Both Try again commands are sent to each scene; the host prints a no-match line for the
		// one the scene has no control for, and either way 24taps loads.
		Assert.Contains("scene 24taps", Apu.Jatka(skripti, "wait 12\ntype Ville\nclick Try again\npress NappiTryAgain\nwait 0.1\n"));
		Assert.Equal("Ville", PlayerPrefs.GetString("BestNameLevelBPM94GAMEMODE1"));
	}

	[Fact]
	public void GameAndScoreInOnePlaysBothModesPostsAndLists()
	{
		Apu.Palvelimella();
		Apu.Pelaa("h", "wait 0.1\n");
		// Beats 9 to 32 at 94 BPM in gameOS, where the first beat falls at 0.8 s, each tapped 0.5
		// s late and rounded to hundredths; beat 9's tap is at 0.8 + 8 × 60/94 + 0.5 ≈ 6.41 s.
		var tapit = Enumerable.Range(8, 24).Select(k => Math.Round((0.8 + k * 60.0 / 94 + 0.5) * 100) / 100).ToArray();
		string kierros = Apu.Napauta(0.01, tapit) + "wait 12\n";
		string tuloste = Apu.Jatka("gameOS", kierros + "type Anna\nclick Continue\nwait 0.1\n");
		Assert.Contains("screen: 8 | [Back]", tuloste);
		Assert.Contains("(1 taps left)", tuloste);
		Assert.Matches("Your new record! / [0-9]+ ms \\| \\{Name\\}", tuloste);
		Assert.StartsWith("screen: 1\tAnna\t0.", Apu.Rivi(tuloste, "screen:").Substring(8));

		// gameOS picks up what this endless run leaves behind, so its next round shows
		// EndlessActivate and is timed rather than counted.
		Apu.Jatka("endless", "wait 0.1\n");
		// Four taps on beat indices 8 to 11 at 44 BPM; the run ends 0.5 s after index 13, (13 − 8)
		// × 60/44 + 0.5 ≈ 7.32 s, shown as 00:07.
		tapit = Enumerable.Range(8, 4).Select(k => Math.Round((0.8 + k * 60.0 / 44 + 0.1) * 100) / 100).ToArray();
		tuloste = Apu.Jatka("gameOS", Apu.Napauta(0.01, tapit) + "wait 4\ntype Ville\nclick Continue\nwait 0.1\n");
		Assert.Contains("EndlessActivate shown", tuloste);
		Assert.Contains("Your new record! | Time: 00:07 | [Continue]", tuloste);
		Assert.StartsWith("screen: 1\tVille\t", Apu.Rivi(tuloste, "screen:").Substring(8));

		// Pelaa resets globalVariables and clears PlayerPrefs, so the third gameOS round starts
		// fresh and Try again still saves the best name under BPM 94, mode 1.
		Apu.Pelaa("h", "wait 0.1\n");
		Assert.Contains("scene gameOS", Apu.Jatka("gameOS", kierros + "type Eero\nclick Try again\nwait 0.1\n"));
		Assert.Equal("Eero", PlayerPrefs.GetString("BestNameLevelBPM94GAMEMODE1"));
	}

	[Fact]
	public void HighscoreListShowsTheServersBestOrAsksForInternet()
	{
		var palvelin = Apu.Palvelimella();
		Apu.Lisaa(palvelin, "Hidas", "0.9", 100, 3);
		Apu.Lisaa(palvelin, "Nopea", "0.1", 100, 3);
		// Two posts at 100 BPM in mode 3 are listed by UIhighscore lowest score first,
		// tab-separated, under its heading.
		Assert.Contains("ennatykset: BEST PLAYERS:  /  / 1\tNopea\t0.1 / 2\tHidas\t0.9", Apu.Pelaa("UIhighscore", "wait 0.1\n"));
		Apu.IlmanPalvelinta();
		Assert.Contains("ennatykset: Internet access is required!", Apu.Pelaa("UIhighscore", "wait 0.1\n"));
	}
}
