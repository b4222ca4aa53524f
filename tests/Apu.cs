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

	/// <summary>Commands that tap at the given clock times, counted from the scene's start.</summary>
	public static string Napauta(double alku, params double[] ajat)
	{
		var komennot = new StringBuilder();
		foreach (double aika in ajat)
		{
			komennot.Append($"wait {aika - alku - 0.01:0.00}\ntap\n");
			alku = aika;
		}
		return komennot.ToString();
	}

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
