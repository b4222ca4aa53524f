// Example host: does Unity's part for the scripts on the stand-in engine. It builds the scene of the
// script named on the command line in code, then reads commands, one a line, and runs the frames:
// wait <seconds> | tap [x y] | tap <object> | click <caption> | type <text> | slide <value> | press <method> |
// key escape | load <Script> | quit
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Peli
{
	/// <summary>Each script's scene: the object that carries it, with the components it asks for.</summary>
	public static readonly Dictionary<string, Action> Skriptit = new Dictionary<string, Action>
	{
		["alkutekstit"] = Valikko,
		["AI"] = Valikko,
		["kongValinta"] = Valikko,
		["UImode"] = () => Kohtaus(typeof(UImode)),
		["mode"] = () => Kohtaus(typeof(mode)),
		["UItutorial"] = () => Kohtaus(typeof(UItutorial)),
		["tutorials"] = () => Kohtaus(typeof(tutorials)),
		["h"] = () => Kohtaus(typeof(h), typeof(AudioSource)),
		["endless"] = () => Kohtaus(typeof(endless), typeof(AudioSource)),
		["endlessA"] = () => Kohtaus(typeof(endlessA), typeof(SpriteRenderer)),
		["UIscoreAnna"] = () => Kohtaus(typeof(UIscoreAnna), typeof(AudioSource)),
		["scoreAnna"] = () => Kohtaus(typeof(scoreAnna), typeof(AudioSource)),
		["skriptiVarasto"] = () => Kohtaus(typeof(skriptiVarasto), typeof(AudioSource)),
		["gameOS"] = () => Kohtaus(typeof(gameOS), typeof(AudioSource)),
		["UIhighscore"] = () => Kohtaus(typeof(UIhighscore)),
		["calibrateOS"] = () => Kohtaus(typeof(calibrateOS), typeof(AudioSource), typeof(Renderer)),
		["ympyraAnimator"] = () => Kohtaus(typeof(ympyraAnimator), typeof(Animator)),
		["seuraaSormea"] = () => Kohtaus(typeof(seuraaSormea)),
		["TGD"] = () => Kohtaus(typeof(TGD)),
		["OS"] = () => Kohtaus(typeof(OS), typeof(NavMeshAgent)),
		["adGeneral"] = () => Kohtaus(typeof(muuttujat), typeof(adGeneral)),
		["omaChat"] = Chat,
		["dontDestroy"] = Chat,
	};

	/// <summary>The scene names that the scripts load, and the script whose scene each is.</summary>
	static readonly Dictionary<string, string> kohtaukset = new Dictionary<string, string>
	{
		["gardenLite"] = "alkutekstit", ["gardenLiteII"] = "alkutekstit", ["gardenMenu"] = "alkutekstit",
		["mode"] = "UImode", ["tutorials"] = "UItutorial", ["24taps"] = "h", ["endless"] = "endless",
		["score"] = "UIscoreAnna", ["highscore"] = "UIhighscore", ["calibrate"] = "calibrateOS",
	};

	// What the scene puts on the objects that the scripts' fields name; any other gets a Text.
	static readonly Dictionary<string, Type> osat = new Dictionary<string, Type>
	{
		["UIcountDownSprite"] = typeof(Image), ["RadialSliderValue"] = typeof(Image), ["sliderValue"] = typeof(Slider),
		["PelaajanInputField"] = typeof(InputField), ["animatorGameobject"] = typeof(Animator),
	};
	// Values the scenes set in the editor over the scripts' own field initializers.
	static readonly Dictionary<string, object> asetukset = new Dictionary<string, object> { ["gameOS.gameOver"] = false, ["TGD.aika"] = 2f };
	static readonly Dictionary<Type, string> nimet = new Dictionary<Type, string> { [typeof(muuttujat)] = "Muuttujat", [typeof(omaChat)] = "omaChatG" };
	static readonly string[] piilossa = { "ohje24", "ohjeEndless", "TFActivate", "EndlessActivate", "YourNewRecord", "ohjenuoli" };

	public static void Main(string[] args)
	{
		if (args.Length == 0) Console.WriteLine("usage: dotnet run --project example -- <Script>");
		else Aja(args[0], Console.In, Console.Out);
	}

	public static void Aja(string skripti, TextReader komennot, TextWriter tuloste)
	{
		Engine.Reset(tuloste);
		foreach (var s in Skriptit) Engine.Scenes[s.Key] = s.Value;
		foreach (var k in kohtaukset) Engine.Scenes[k.Key] = Skriptit[k.Value];
		if (!Skriptit.ContainsKey(skripti))
		{
			tuloste.WriteLine("no script " + skripti);
			return;
		}
		Engine.Load(skripti, Skriptit[skripti]);
		Engine.Frame();
		string rivi;
		while (!Engine.Quit && (rivi = komennot.ReadLine()) != null)
		{
			string[] osa = rivi.Trim().Split(' ', 2);
			string arvo = osa.Length > 1 ? osa[1].Trim() : "";
			if (osa[0] == "quit") return;
			if (osa[0] == "wait") Engine.Run(double.Parse(arvo));
			else if (Komento(osa[0], arvo)) Engine.Frame();
			else Engine.Print($"nothing on the screen fits: {rivi}");
		}
	}

	/// <summary>Sets up one frame's input; false when nothing in the scene fits the command.</summary>
	static bool Komento(string komento, string arvo)
	{
		switch (komento)
		{
			case "tap" when arvo != "" && !char.IsDigit(arvo[0]):
				if (!(GameObject.Find(arvo) is GameObject osuma)) return false;
				Engine.Tap(osuma);
				return true;
			case "tap":
				float[] xy = arvo == "" ? new[] { Screen.width / 2f, Screen.height / 2f } : arvo.Split(' ').Select(float.Parse).ToArray();
				Engine.Tap(xy[0], xy[1]);
				return true;
			case "key":
				if (arvo == "escape") Engine.Escape();
				return arvo == "escape";
			case "click":
				if (!Engine.Screen.Contains("[" + arvo + "]")) return false;
				Engine.Click(arvo);
				return true;
			case "type":
				if (Engine.Screen.Any(s => s.StartsWith("{"))) Engine.Type(arvo);
				else if (Osa<InputField>() is InputField kentta) kentta.text = arvo;
				else return false;
				return true;
			case "slide":
				if (Engine.Screen.Any(s => s.StartsWith("<slider"))) Engine.Slide(float.Parse(arvo));
				else if (Osa<Slider>() is Slider liuku) liuku.value = float.Parse(arvo);
				else return false;
				return true;
			case "press":
				var nappi = Engine.Live<MonoBehaviour>().FirstOrDefault(c => c.GetType().Assembly == typeof(h).Assembly
					&& c.GetType().GetMethod(arvo, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes) != null);
				if (nappi == null) return false;
				Engine.Call(nappi, arvo);
				return true;
			case "load":
				if (!Skriptit.TryGetValue(arvo, out var rakenna)) return false;
				Engine.Load(arvo, rakenna);
				return true;
		}
		return false;
	}

	static T Osa<T>() where T : Component => Engine.Live<T>().FirstOrDefault();

	static GameObject Olio(string nimi, params Type[] komponentit)
	{
		var olio = new GameObject(nimi);
		foreach (var tyyppi in komponentit) olio.AddComponent(tyyppi);
		return olio;
	}

	/// <summary>A camera and one object per script, named after it, with every field filled.</summary>
	static void Kohtaus(params Type[] komponentit)
	{
		Olio("Main Camera", typeof(Camera));
		var skriptit = komponentit.Where(t => typeof(MonoBehaviour).IsAssignableFrom(t)).ToList();
		var muut = komponentit.Except(skriptit);
		var oliot = skriptit.Select(t => Olio(nimet.TryGetValue(t, out var nimi) ? nimi : t.Name, muut.Prepend(t).ToArray())).ToList();
		for (int i = 0; i < oliot.Count; i++) Tayta((MonoBehaviour)oliot[i].GetComponent(skriptit[i]));
	}

	static void Valikko()
	{
		Kohtaus(typeof(alkutekstit));
		Kong("kongEndless", 2, -1.4f);
		Kong("kong24taps", 1, 1.4f);
	}

	/// <summary>A kong under KONGIT that walks in from the bottom edge to its place under its game's label.</summary>
	static void Kong(string nimi, int peli, float x)
	{
		var kong = Olio(nimi, typeof(AI), typeof(NavMeshAgent), typeof(kongValinta));
		kong.transform.parent = GameObject.Find("KONGIT").transform;
		kong.transform.position = new Vector3(x, -5, 0);
		kong.GetComponent<kongValinta>().gameMode = peli;
		Tayta(kong.GetComponent<AI>());
		kong.GetComponent<AI>().kohteet[0].transform.position = new Vector3(x, -3.3f, 0);
	}

	static void Chat()
	{
		Kohtaus(typeof(muuttujat), typeof(omaChat), typeof(dontDestroy));
		GameObject.Find("PelaajanInputField").GetComponent<InputField>().textComponent = GameObject.Find("PelaajanOMATEKSTI").GetComponent<Text>();
	}

	/// <summary>Fills what the scene would have set in the editor: objects named after the fields,
	/// placeholder art and sound, and arrays as long as the scripts index them.</summary>
	static void Tayta(MonoBehaviour skripti)
	{
		foreach (var kentta in skripti.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = kentta.FieldType;
			object arvo = null;
			if (asetukset.TryGetValue(skripti.GetType().Name + "." + kentta.Name, out var asetus)) arvo = asetus;
			else if (kentta.GetValue(skripti) != null) continue;
			else if (t == typeof(string)) arvo = "";
			else if (t == typeof(GameObject)) arvo = Kentta(kentta.Name);
			else if (t == typeof(Camera)) arvo = Camera.main;
			else if (t == typeof(Animator)) arvo = skripti.GetComponent<Animator>() ?? skripti.gameObject.AddComponent(typeof(Animator));
			else if (t == typeof(GUIText)) arvo = Olio(kentta.Name, typeof(GUIText)).GetComponent<GUIText>();
			else if (t == typeof(float[])) arvo = new float[24];
			else if (t == typeof(Sprite[])) arvo = Enumerable.Range(1, 9).Select(i => new Sprite { name = kentta.Name + i }).ToArray();
			else if (t == typeof(GameObject[])) arvo = new[] { Kohde() };
			else if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t))
			{
				var paikka = (UnityEngine.Object)Activator.CreateInstance(t);
				paikka.name = kentta.Name;
				arvo = paikka;
			}
			if (arvo != null) kentta.SetValue(skripti, arvo);
		}
	}

	static GameObject Kohde()
	{
		var kohde = Olio("kohde");
		kohde.transform.position = new Vector3(5, 0, 0);
		return kohde;
	}

	static GameObject Kentta(string nimi)
	{
		if (GameObject.Find(nimi) is GameObject olemassa) return olemassa;
		var olio = Olio(nimi, osat.TryGetValue(nimi, out var osa) ? osa : typeof(Text));
		if (osa == typeof(Slider)) olio.GetComponent<Slider>().value = 65;
		if (piilossa.Contains(nimi)) olio.SetActive(false);
		return olio;
	}
}
