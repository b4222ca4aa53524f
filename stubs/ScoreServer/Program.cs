// Starts the replacement score and chat server (see Palvelin.cs) until it is stopped.
// Settings: the port as the first argument or SCORE_SERVER_PORT (default 8085), the score hash's
// secret in SCORE_SECRET (default: the placeholder the scripts carry), the variables in variables.txt.
using System;
using System.IO;
using System.Threading;

string portti = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SCORE_SERVER_PORT") ?? "8085";
string salaisuus = Environment.GetEnvironmentVariable("SCORE_SECRET") ?? "YOUR_SECRET_KEY";
var palvelin = new Palvelin(salaisuus, Palvelin.LueMuuttujat(Path.Combine(AppContext.BaseDirectory, "variables.txt")));
Console.WriteLine($"listening on 127.0.0.1:{palvelin.Kaynnista(int.Parse(portti))}; run the game with http_proxy=http://127.0.0.1:{portti}");
Thread.Sleep(Timeout.Infinite);
