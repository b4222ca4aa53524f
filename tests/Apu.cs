using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays a scene through the example host as a person would, from a fresh start.</summary>
static class Apu
{
	public static string Pelaa(string skripti, string komennot)
	{
		globalVariables.intro = true;
		globalVariables.unlocked = 1;
		globalVariables.viive = 0.5f;
		globalVariables.gameMode = 0;
		globalVariables.gameTempo = 0;
		PlayerPrefs.DeleteAll();
		return Jatka(skripti, komennot);
	}

	/// <summary>Plays on with what the earlier runs saved, as in one run of the game.</summary>
	public static string Jatka(string skripti, string komennot)
	{
		var tuloste = new StringWriter();
		Peli.Aja(skripti, new StringReader(komennot), tuloste);
		return tuloste.ToString();
	}

	/// <summary>The last printed line that holds the text.</summary>
	public static string Rivi(string tuloste, string teksti) => tuloste.Split('\n').Last(r => r.Contains(teksti));

	/// <summary>Commands that tap at the given clock times; the next frame runs at seuraava (the scene's
	/// first frame runs at 0 before any command).</summary>
	public static string Napauta(double seuraava, params double[] ajat)
	{
		var komennot = new StringBuilder();
		long ruutu = (long)Math.Round(seuraava * 100);
		foreach (double aika in ajat)
		{
			long napautus = (long)Math.Round(aika * 100);
			komennot.Append($"wait {(napautus - ruutu) / 100.0:0.00}\ntap\n");
			ruutu = napautus + 1;
		}
		return komennot.ToString();
	}

	/// <summary>A 24-taps round at 94 BPM (the tempo when none is saved), each tap this late after beat + delay.</summary>
	public static string Kierros(double myohassa) => Napauta(0.01, Iskut(94, 9, 24).Select(t => t + 0.5 + myohassa).ToArray()) + "wait 0.1\n";

	/// <summary>An endless round at 44 BPM (the tempo when none is saved) that keeps time for this many beats.</summary>
	public static string Kestavyys(int iskuja) => Napauta(0.01, Iskut(44, 9, iskuja).Select(t => t + 0.1).ToArray()) + "wait 4\n";

	/// <summary>Posts a score to the server as a player on another device would.</summary>
	public static void Lisaa(Palvelin palvelin, string nimi, string tulos, int bpm, int moodi) =>
		palvelin.Vastaa($"/MOT/addscore.php?name={nimi}&score={tulos}&bpm={bpm}&game_mode={moodi}&hash={md5functions.Md5Sum(nimi + tulos + bpm + moodi + "YOUR_SECRET_KEY")}");

	/// <summary>The beat times of the 24-taps and endless scenes: the first beat 1 s after the start.</summary>
	public static double[] Iskut(int bpm, int ensimmainen, int maara) =>
		Enumerable.Range(ensimmainen - 1, maara).Select(i => 1 + i * 60.0 / bpm).ToArray();

	/// <summary>A fresh replacement server on a free loopback port, with the game pointed at it.</summary>
	public static Palvelin Palvelimella(string salaisuus = "YOUR_SECRET_KEY")
	{
		var palvelin = new Palvelin(salaisuus, new() { ["thejailbreak_ad_interval_general"] = "2" });
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + palvelin.Kaynnista(0));
		return palvelin;
	}

	/// <summary>The game pointed at a loopback port where nothing listens.</summary>
	public static void IlmanPalvelinta()
	{
		var vapaa = new TcpListener(IPAddress.Loopback, 0);
		vapaa.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)vapaa.LocalEndpoint).Port);
		vapaa.Stop();
	}
}
