/*
 * Drives the agent, rewarded-ad and chat scenes through Apu and the example host's Peli.Aja, then
 * reads the printed lines. Where a replacement server runs, the tests also query it with Vastaa to
 * see what the game posted. Apu.Palvelimella points http_proxy at a loopback server and
 * IlmanPalvelinta at a port where nothing listens, so tests that use the network set it before
 * they play.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The first part: the agent, the rewarded ad and the chat.</summary>
public class ChatTests
{
	[Fact]
	public void AgentHeadsForItsFirstTargetAndArrives()
	{
		// Each printed line starts with the clock time right-aligned in seven characters, so the
		// expected text keeps the leading spaces.
		string tuloste = Apu.Pelaa("OS", "wait 2\n");
		Assert.Contains("   0.00 OS heads for (5.0, 0.0, 0.0)", tuloste);
		Assert.Contains("   1.42 OS arrived at (5.0, 0.0, 0.0)", tuloste);
	}

	[Fact]
	public void RewardedAdCountsDownFromTheServersIntervalAndPostsItsEvent()
	{
		var palvelin = Apu.Palvelimella();
		// Pelaa starts the scene and it is loaded three more times, four runs in all; with the
		// interval of 2 that Apu.Palvelimella gives the server, exactly two of them show the ad.
		string tuloste = Apu.Pelaa("adGeneral", "wait 0.1\nload adGeneral\nwait 0.1\nload adGeneral\nwait 0.1\nload adGeneral\nwait 0.1\n");
		Assert.Equal(2, tuloste.Split('\n').Count(r => r.Contains("ad rewardedVideo shown")));
		// The counter is printed as -1, raised to the server's 2, then 1, 0 and -1 again; [^!]*
		// lets each gap span any text without an exclamation mark.
		Assert.Matches("generalad on -1[^!]*Nostettu mainosnaytöt 2[^!]*generalad on 1[^!]*generalad on 0[^!]*generalad on -1", tuloste);
		// Asked for at most five event entries, newest first, the server answers with two lines,
		// both 2.
		Assert.Equal((200, "2\n2"), palvelin.Vastaa("/JAILBREAK/getLog.php?limit=5&type=event&order=desc"));
		Assert.Equal(2, PlayerPrefs.GetInt("Generalad"));

		Apu.IlmanPalvelinta();
		tuloste = Apu.Pelaa("adGeneral", "wait 0.1\n");
		// With nothing listening on the proxy port, the script falls back to an interval of 4,
		// printing it and saving it as Generalad.
		Assert.Contains("Ei saatu serverilta intevallilukua joten laitetaan 4", tuloste);
		Assert.Equal(4, PlayerPrefs.GetInt("Generalad"));
	}

	/// <summary>Reads the commands and, at a line "#", lets someone else post to the chat.</summary>
	class Valissa : StringReader
	{
		readonly Action toinen;
		public Valissa(string komennot, Action toinen) : base(komennot) => this.toinen = toinen;

		/// <summary>
		/// Peli.Aja reads the commands line by line, so the other player's post is made exactly
		/// where the marker stands; "wait 0" is handed on instead, so the host never sees "#".
		/// </summary>
		public override string ReadLine()
		{
			string rivi = base.ReadLine();
			if (rivi != "#") return rivi;
			toinen();
			return "wait 0";
		}
	}

	[Fact]
	public void ChatOpensSendsPollsAndCloses()
	{
		var palvelin = Apu.Palvelimella();
		Apu.Pelaa("h", "");
		PlayerPrefs.SetString("Player Name", "Anna");
		var tuloste = new StringWriter();
		// The marker comes after Anna's second send and before the 8 s wait, so Ville's post is
		// already on the server while the chat keeps polling during that wait; %3A and + decode to
		// ":" and a space.
		Peli.Aja("omaChat", new Valissa("press napinPainallus\nwait 0.1\ntype Hei kaikki\npress lisaaUusiChat\nwait 0.1\npress lisaaUusiChat\n#\nwait 8\npress napinPainallus\nwait 0.1\n",
			() => palvelin.Vastaa("/JAILBREAK/addLog.php?type=chat&msg=Ville%3A+moi")), tuloste);
		string rivit = tuloste.ToString();
		Assert.Contains("ohjenuoli shown", rivit);
		Assert.Contains("nuoliTxt: >", rivit);
		Assert.Contains("animatorGameobject trigger napinPainallus", rivit);
		Assert.Contains("UITekstiKentta: Not in chat yet. / Please wait...", rivit);
		Assert.Contains("UITekstiKentta: <color=#0083DFFF>Anna joined chat</color> / <color=#79dd68>Welcome", rivit);
		Assert.Contains("UITekstiKentta: Anna: Hei kaikki / <color=#0083DFFF>Anna joined chat</color> / <color=#79dd68>Welcome", rivit);
		Assert.Contains("PelaajanOMATEKSTI: \n", rivit);
		Assert.Contains("UITekstiKentta: Ville: moi / Anna: Hei kaikki", rivit);
		Assert.Contains("nuoliTxt: <", rivit);
		Assert.Contains("ohjenuoli hidden", rivit.Substring(rivit.IndexOf("nuoliTxt: <")));
		Assert.Equal((200, "1"), palvelin.Vastaa("/JAILBREAK/getLogStat.php?type=event"));
		// Both counts include Ville's single post made through Valissa as well as the game's own
		// posts.
		Assert.Equal((200, "3"), palvelin.Vastaa("/JAILBREAK/getLogStat.php?type=chat"));

		// Jatka keeps PlayerPrefs, so the second opening finds Anna already in the chat: no guide
		// arrow, no second join line, and the history now leads with the earlier messages.
		rivit = Apu.Jatka("omaChat", "press napinPainallus\nwait 0.1\n");
		Assert.DoesNotContain("ohjenuoli shown", rivit);
		Assert.DoesNotContain("joined chat</color> / <color=#0083DFFF>", rivit);
		Assert.Contains("UITekstiKentta: Ville: moi / Anna: Hei kaikki / <color=#0083DFFF>Anna joined chat</color> / <color=#79dd68>Welcome", rivit);
	}

	[Fact]
	public void ChatWithoutTheServiceSaysDisconnected()
	{
		Apu.IlmanPalvelinta();
		Assert.Contains("UITekstiKentta: Chat disconnected.", Apu.Pelaa("omaChat", "press napinPainallus\nwait 0.1\n"));
	}
}
