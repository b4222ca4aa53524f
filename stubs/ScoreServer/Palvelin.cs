// Replacement for the score server and the chat/log/variable service that the scripts call (they
// can't be had here): one small HTTP server on 127.0.0.1, reached as a proxy (the full URL stands in
// the request line) and routed by path. Data lives in memory; answers are plain text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

public class Palvelin
{
	class Tulos
	{
		public int id, bpm, gameMode;
		public string name, score;
		public double arvo;
	}

	readonly string salaisuus;
	readonly Dictionary<string, string> muuttujat;
	readonly List<Tulos> tulokset = new List<Tulos>();
	readonly Dictionary<string, List<string>> lokit = new Dictionary<string, List<string>>();
	TcpListener kuuntelija;

	public Palvelin(string salaisuus, Dictionary<string, string> muuttujat)
	{
		this.salaisuus = salaisuus;
		this.muuttujat = muuttujat;
	}

	/// <summary>Reads name=value lines; blank lines and lines starting with # are skipped.</summary>
	public static Dictionary<string, string> LueMuuttujat(string tiedosto) =>
		File.ReadAllLines(tiedosto).Where(r => r.Contains('=') && !r.StartsWith("#"))
			.Select(r => r.Split('=', 2)).ToDictionary(p => p[0].Trim(), p => p[1].Trim());

	/// <summary>Listens on 127.0.0.1 at the port (0 for any free one) and answers in the background.</summary>
	public int Kaynnista(int portti)
	{
		kuuntelija = new TcpListener(IPAddress.Loopback, portti);
		kuuntelija.Start();
		_ = Task.Run(() =>
		{
			while (true)
			{
				var yhteys = kuuntelija.AcceptTcpClient();
				_ = Task.Run(() => Palvele(yhteys));
			}
		});
		return ((IPEndPoint)kuuntelija.LocalEndpoint).Port;
	}

	void Palvele(TcpClient yhteys)
	{
		using (yhteys)
		{
			var virta = yhteys.GetStream();
			var lukija = new StreamReader(virta, Encoding.ASCII);
			string[] pyynto = (lukija.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(lukija.ReadLine())) { }
			var (tila, vastaus) = pyynto.Length < 2 ? (400, "Bad request") : Vastaa(pyynto[1]);
			byte[] runko = Encoding.UTF8.GetBytes(vastaus);
			string otsake = $"HTTP/1.1 {tila} {(tila == 200 ? "OK" : tila == 404 ? "Not Found" : "Bad Request")}\r\n" +
				$"Content-Type: text/plain; charset=utf-8\r\nContent-Length: {runko.Length}\r\nConnection: close\r\n\r\n";
			virta.Write(Encoding.ASCII.GetBytes(otsake));
			virta.Write(runko);
		}
	}

	/// <summary>Answers one request for a URL, whole or only its path.</summary>
	public (int, string) Vastaa(string osoite)
	{
		int kysymys = osoite.IndexOf('?');
		string polku = kysymys < 0 ? osoite : osoite.Substring(0, kysymys);
		if (polku.StartsWith("http://")) polku = polku.Substring(polku.IndexOf('/', 7));
		var q = (kysymys < 0 ? "" : osoite.Substring(kysymys + 1)).Split('&', StringSplitOptions.RemoveEmptyEntries)
			.Select(p => p.Split('=', 2)).GroupBy(p => WebUtility.UrlDecode(p[0]))
			.ToDictionary(g => g.Key, g => WebUtility.UrlDecode(g.First().Length > 1 ? g.First()[1] : "").Trim());
		string Arvo(string nimi) => q.TryGetValue(nimi, out var a) ? a : "";
		lock (tulokset)
		{
			switch (polku)
			{
				case "/MOT/addscore.php": return LisaaTulos(Arvo("name"), Arvo("uid"), Arvo("score"), Arvo("bpm"), Arvo("game_mode"), Arvo("hash"));
				case "/MOT/getposition.php":
					var tulos = Hae(Arvo("id"));
					return tulos == null ? Puuttuu : (200, (Sarja(tulos.bpm, tulos.gameMode, Arvo("order")).IndexOf(tulos) + 1).ToString());
				case "/MOT/display.php": return Lista(Arvo("id"), Arvo("bpm"), Arvo("game_mode"), Arvo("order"));
				case "/MOT/highscores.php":
					int.TryParse(Arvo("game_mode"), out int moodi);
					int.TryParse(Arvo("limit"), out int raja);
					var parhaat = Jarjesta(tulokset.Where(t => t.gameMode == moodi), moodi == 2 ? "desc" : "asc");
					return (200, Rivit(parhaat.Take(raja), 1));
				case "/JAILBREAK/addLog.php":
					Loki(Arvo("type")).Add(Arvo("msg"));
					return (200, Loki(Arvo("type")).Count.ToString());
				case "/JAILBREAK/getLogStat.php": return (200, Loki(Arvo("type")).Count.ToString());
				case "/JAILBREAK/getLog.php":
					int.TryParse(Arvo("limit"), out int maara);
					return (200, string.Join("\n", Enumerable.Reverse(Loki(Arvo("type"))).Take(maara)));
				case "/JAILBREAK/getVariable.php": return muuttujat.TryGetValue(Arvo("name"), out var muuttuja) ? (200, muuttuja) : Puuttuu;
			}
		}
		return Puuttuu;
	}

	static readonly (int, string) Puuttuu = (404, "Not found");

	(int, string) LisaaTulos(string name, string uid, string score, string bpm, string gameMode, string hash)
	{
		string oikea = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(name + uid + score + bpm + gameMode + salaisuus))).ToLowerInvariant();
		if (hash != oikea || !double.TryParse(score, NumberStyles.Float, CultureInfo.InvariantCulture, out double arvo)
			|| !int.TryParse(bpm, out int tempo) || !int.TryParse(gameMode, out int moodi))
			return (200, "Error: the hash does not match");
		var tulos = new Tulos { id = tulokset.Count + 1, name = name, score = score, arvo = arvo, bpm = tempo, gameMode = moodi };
		tulokset.Add(tulos);
		return (200, tulos.id.ToString());
	}

	Tulos Hae(string id) => tulokset.FirstOrDefault(t => t.id.ToString() == id);

	List<Tulos> Sarja(int bpm, int gameMode, string order) => Jarjesta(tulokset.Where(t => t.bpm == bpm && t.gameMode == gameMode), order);

	/// <summary>asc: the lower score ranks first; desc: the higher. Equal scores keep their posting order.</summary>
	static List<Tulos> Jarjesta(IEnumerable<Tulos> tulokset, string order) =>
		(order == "desc" ? tulokset.OrderByDescending(t => t.arvo) : tulokset.OrderBy(t => t.arvo)).ThenBy(t => t.id).ToList();

	/// <summary>With an id, ten entries of its tempo and mode from three ranks above it; else the top ten.</summary>
	(int, string) Lista(string id, string bpm, string gameMode, string order)
	{
		if (id != "")
		{
			var tulos = Hae(id);
			if (tulos == null) return Puuttuu;
			var sarja = Sarja(tulos.bpm, tulos.gameMode, order);
			int alku = Math.Max(0, sarja.IndexOf(tulos) - 3);
			return (200, Rivit(sarja.Skip(alku).Take(10), alku + 1));
		}
		if (!int.TryParse(bpm, out int tempo) || !int.TryParse(gameMode, out int moodi)) return Puuttuu;
		return (200, Rivit(Sarja(tempo, moodi, order).Take(10), 1));
	}

	static string Rivit(IEnumerable<Tulos> tulokset, int ensimmainen) =>
		string.Join("\n", tulokset.Select((t, i) => $"{ensimmainen + i}\t{t.name}\t{t.score}"));

	List<string> Loki(string tyyppi) => lokit.TryGetValue(tyyppi, out var loki) ? loki : lokit[tyyppi] = new List<string>();
}
