// The start: does Unity's part for the launcher and no more. It serves the catalog stand-in on
// 127.0.0.1, builds the launcher's and the activities' scenes with the stand-in's host, runs
// frames, delivers the user's commands typed on stdin and prints what the screen shows after each.
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

// Reads the port, offline flag and data folder from the environment, puts a first copy of
// file.json into the data folder, then starts the catalog server unless offline. Console output is
// silenced so that only screen reports reach stdout. The host is reset and the launcher's and
// every activity's scenes are registered before sc_Splash loads. The loop then turns one line of
// stdin into a button press or host action, runs two seconds of frames and calls Show. Show clears
// the debug messages after printing them, so each report lists only errors raised since the
// previous one.
string port = Environment.GetEnvironmentVariable("CATALOG_PORT");
// CATALOG_OFFLINE=1 starts without the server stand-in, as a user offline meets the launcher.
bool offline = Environment.GetEnvironmentVariable("CATALOG_OFFLINE") == "1";
// An unset or empty GESTOR_DATA falls back to GestorData under the working directory. GetFullPath
// makes the folder absolute, so the printed path and the one given to Host.SetDataPath are the
// same.
string data = Path.GetFullPath(Environment.GetEnvironmentVariable("GESTOR_DATA") is string d && d != "" ? d : "GestorData");
string json = Path.Combine(data, "Json", "file.json");
if (!File.Exists(json))
{
    Directory.CreateDirectory(Path.GetDirectoryName(json));
    File.Copy(Path.Combine(AppContext.BaseDirectory, "Json", "file.json"), json);
}

// The port is 8765 when CATALOG_PORT is unset or empty. The server serves files from the program's
// data folder, which holds the same catalog.json that is read below. The using declaration
// disposes the server when the statements end, including through quit's return.
using var server = new CatalogServer.Server(Path.Combine(AppContext.BaseDirectory, "data"), int.Parse(string.IsNullOrEmpty(port) ? "8765" : port));
// The server stand-in logs every request to the console; the screen alone goes to stdout.
var screen = Console.Out;
// screen was taken before SetOut, so writes through it still reach the real stdout while plain
// Console writes go to TextWriter.Null.
Console.SetOut(TextWriter.Null);
if (!offline) server.Start();
screen.WriteLine(offline ? "Offline: the catalog server stand-in is not started" : "Catalog server stand-in: " + server.BaseUrl + "catalog.json");
screen.WriteLine("Data folder: " + data);
const string help = "Commands: install N, update N, delete N, library, catalog, run N, open N, axis NAME, play, next, prev, confirm, cancel, search TEXT, "
    + "click NAME, drag NAME TARGET, type NAME TEXT, set NAME VALUE, key NAME, testvideo, wait SECONDS, quit";
screen.WriteLine(help);

// Reset comes before every other host call, so the seed, data path and scene registrations below
// are the first state the host gets.
Host.Reset();
// Each start draws anew, as Unity seeds its random numbers on each start.
Host.Seed(Environment.TickCount);
Host.SetDataPath(data);
Scenes.Register(server.BaseUrl + "catalog.json", 3);
// Each activity's first scene comes with its bundle; the host stands in for it.
foreach (MAS mas in JsonUtility.FromJson<JsonWrapper>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "catalog.json"))).MAS)
    Scenes.RegisterActivity(mas.scene, mas.resources.Count(r => Path.GetFileName(r).StartsWith("Clip_")));
// Each activity above is registered with the number of its resources whose file name starts with
// Clip_. sc_TestVideo is reached only through the testvideo command.
Host.AddScene("sc_TestVideo", () => Scenes.BuildTestVideo());
Host.LoadScene("sc_Splash");
// The first screen is printed after the same two seconds of frames that every command gets below.
Host.Run(2f);
Show();

string line;
// ReadLine returns null at the end of input, which ends the loop the same way quit does.
while ((line = Console.In.ReadLine()) != null)
{
    // The line is split into at most two parts, so everything after the command word stays whole.
    // For example, "type Campo hola mundo" gives rest "Campo hola mundo", which Word splits into
    // "Campo" and "hola mundo".
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    // The command is echoed only when stdin is redirected, so a scripted session's output shows
    // each command above its screen.
    if (Console.IsInputRedirected) screen.WriteLine("> " + line.Trim());
    string rest = words.Length > 1 ? words[1] : "";
    // The message box is looked up before the switch, so confirm and cancel act on the box shown
    // now; with no box, both report failure.
    var box = UnityEngine.Object.FindObjectOfType<GestorMessageController>();
    // done starts true, so commands with no button to miss (search, testvideo, wait) never print
    // the failure note.
    bool done = true;
    switch (words[0])
    {
        case "install": done = Press(Card(rest)?.btnInstalar); break;
        // update and run press the same card button; Show prints that button's current label
        // beside it.
        case "update": case "run": done = Press(Card(rest)?.btnActualizar); break;
        case "delete": done = Press(Card(rest)?.btnBorrar); break;
        case "library": done = Press(GameObject.Find("BtnBiblioteca")); break;
        case "catalog": done = Press(GameObject.Find("BtnCatalogo")); break;
        case "open": done = Press(Mini(rest)?.pantalla); break;
        case "axis": done = Press(GameObject.Find("Eje_" + (rest == "todos" ? "" : rest))); break;
        case "play": done = Press(GameObject.Find("BtnPlay")); break;
        case "next": done = Press(GameObject.Find("BtnSiguiente")); break;
        case "prev": done = Press(GameObject.Find("BtnAnterior")); break;
        case "confirm": done = box != null && Host.Click(box.ButtonConf); break;
        case "cancel": done = box != null && Host.Click(box.ButtonCancel); break;
        case "search": Host.Type(GameObject.Find("InputBuscar").GetComponent<TMP_InputField>(), rest); break;
        case "click": done = Commands.Click(rest); break;
        case "drag": done = Commands.Drag(Word(rest, 0), Word(rest, 1)); break;
        case "type": done = Commands.Type(Word(rest, 0), Word(rest, 1)); break;
        case "set": done = Commands.Set(Word(rest, 0), Word(rest, 1)); break;
        case "key": done = Commands.Key(rest); break;
        case "testvideo": Host.LoadScene("sc_TestVideo"); break;
        // The wait length is the parsed number, or 1 if rest does not parse. The usual two seconds
        // still follow, so "wait 3" runs five seconds before Show.
        case "wait": Host.Run(float.TryParse(rest, out float s) ? s : 1f); break;
        case "quit": return;
        // Unknown commands print the help and skip the frame run and Show through continue.
        default: screen.WriteLine(help); continue;
    }
    if (!done) screen.WriteLine("(that button is not on screen or can't be clicked)");
    Host.Run(2f);
    Show();
}

bool Press(GameObject button) => button != null && Host.Click(button);
// Index 0 is the text up to the first space and index 1 is the rest; a missing part becomes an
// empty string.
string Word(string text, int i) => text.Split(' ', 2).ElementAtOrDefault(i) ?? "";

// Card N (from 1) of the catalog's or the library's list, in the list's order.
RecuadroMASController Card(string n) => Nth<RecuadroMASController>(Cards(), n);
RecuadroMASMiniController Mini(string n) => Nth<RecuadroMASMiniController>(UnityEngine.Object.FindObjectOfType<MAS_Despliegue>()?.recuadros, n);
// N counts from 1. A non-number, a value outside 1..Count, or a null list gives default, which is
// null for these components. For example, "2" picks list[1].
T Nth<T>(System.Collections.Generic.List<GameObject> list, string n) =>
    list != null && int.TryParse(n, out int i) && i >= 1 && i <= list.Count ? list[i - 1].GetComponent<T>() : default;
// The catalog's JsonWebReader list is preferred. The library's MAS_DespliegueCompleto list is used
// when there is no reader or its list is null.
System.Collections.Generic.List<GameObject> Cards() =>
    UnityEngine.Object.FindObjectOfType<JsonWebReader>()?.recuadros ?? UnityEngine.Object.FindObjectOfType<MAS_DespliegueCompleto>()?.recuadros;

void Show()
{
    screen.WriteLine("---------------- screen: " + string.Join(" + ", Host.LoadedScenes) + " ----------------");
    var reader = UnityEngine.Object.FindObjectOfType<JsonWebReader>();
    if (reader != null && reader.txtNoInternet.gameObject.activeInHierarchy) screen.WriteLine(reader.txtNoInternet.text);
    var cards = Cards() ?? new System.Collections.Generic.List<GameObject>();
    // Inactive cards are skipped but still counted, so the number printed is the same N that
    // install, update and delete take.
    for (int i = 0; i < cards.Count; i++)
    {
        var card = cards[i].GetComponent<RecuadroMASController>();
        if (!card.gameObject.activeInHierarchy) continue;
        string buttons = string.Join(", ", new[]
        {
            card.btnInstalar.activeInHierarchy ? "[install]" : null,
            card.btnActualizar.activeInHierarchy ? "[update/run: " + card.txtBtnActaulizar.text + "]" : null,
            card.btnBorrar.activeInHierarchy ? "[delete]" : null,
            card.iconoDescargando.activeInHierarchy ? "downloading " + Mathf.RoundToInt(card.barracarga.transform.localScale.x * 100) + "%" : null,
            card.actualizacionTxt.activeInHierarchy ? "(" + card.actualizacionTxt.GetComponent<TMP_Text>().text + ")" : null,
        }.Where(b => b != null));
        screen.WriteLine($"{i + 1}. {card.titulo.text} | {card.especificacion.text} | {buttons}");
    }
    var minis = UnityEngine.Object.FindObjectOfType<MAS_Despliegue>()?.recuadros ?? new System.Collections.Generic.List<GameObject>();
    for (int i = 0; i < minis.Count; i++)
        if (minis[i].activeInHierarchy) screen.WriteLine($"small list {i + 1}. {minis[i].GetComponent<RecuadroMASMiniController>().titulo.text}");
    // ManagerGestor is read on every Show, whichever scenes are loaded.
    var manager = GameObject.Find("ManagerGestor").GetComponent<GestorManagerController>();
    if (Host.LoadedScenes.Contains("sc_MAS"))
        screen.WriteLine("Open activity: " + manager.MAS_Select?.nombre + " (" + manager.MASScene + "), bundles loaded: " + string.Join(", ", manager.LoadedBundles.Where(b => b).Select(b => b.name)));
    var activity = Commands.Screen();
    if (activity.Count > 0) screen.WriteLine("Activity screen:\n  " + string.Join("\n  ", activity));
    var video = UnityEngine.Object.FindObjectOfType<VideoController>();
    if (video != null)
    {
        var player = video.GetComponent<UnityEngine.Video.VideoPlayer>();
        screen.WriteLine("Clip " + GameObject.Find("txt_contador_clipActual")?.GetComponent<TMP_Text>().text + ": " + player.url + (player.isPlaying ? " playing" : " paused") + $" at {player.time:0.0}s");
    }
    if (UnityEngine.Object.FindObjectOfType<TestVideoController>()?.GetComponent<UnityEngine.Video.VideoPlayer>() is UnityEngine.Video.VideoPlayer test)
        screen.WriteLine("Test video " + test.clip?.name + (test.isPrepared ? "" : " preparing") + (test.isPlaying ? " playing" : " paused") + $" at {test.time:0.0}s");
    foreach (var box in UnityEngine.Object.FindObjectsOfType<GestorMessageController>())
        screen.WriteLine("Message: " + box.textoMessage.text + "  [confirm" + (box.ButtonConf.GetComponent<Button>().interactable ? "]" : " (disabled)]")
            + "  [cancel" + (box.ButtonCancel.GetComponent<Button>().interactable ? "]" : " (disabled)]"));
    // Only messages beginning "Error: " or "Exception: " are printed, but all messages are
    // cleared.
    foreach (string error in Debug.Messages.Where(m => m.StartsWith("Error: ") || m.StartsWith("Exception: "))) screen.WriteLine(error);
    Debug.Messages.Clear();
}
