// The start: does Unity's part for the launcher and no more. It serves the catalog stand-in on
// 127.0.0.1, builds the launcher's scenes with the stand-in's host, runs frames, delivers the
// user's clicks typed on stdin and prints what the screen shows after each.
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

string port = Environment.GetEnvironmentVariable("CATALOG_PORT");
string data = Path.GetFullPath(Environment.GetEnvironmentVariable("GESTOR_DATA") is string d && d != "" ? d : "GestorData");
string json = Path.Combine(data, "Json", "file.json");
if (!File.Exists(json))
{
    Directory.CreateDirectory(Path.GetDirectoryName(json));
    File.Copy(Path.Combine(AppContext.BaseDirectory, "Json", "file.json"), json);
}

using var server = new CatalogServer.Server(Path.Combine(AppContext.BaseDirectory, "data"), int.Parse(string.IsNullOrEmpty(port) ? "8765" : port));
// The server stand-in logs every request to the console; the screen alone goes to stdout.
var screen = Console.Out;
Console.SetOut(TextWriter.Null);
server.Start();
screen.WriteLine("Catalog server stand-in: " + server.BaseUrl + "catalog.json");
screen.WriteLine("Data folder: " + data);
const string help = "Commands: install N, update N, delete N, confirm, cancel, search TEXT, wait SECONDS, quit";
screen.WriteLine(help);

Host.Reset();
Host.SetDataPath(data);
Scenes.Register(server.BaseUrl + "catalog.json", 3);
Host.LoadScene("sc_Splash");
Host.Run(2f);
Show();

string line;
while ((line = Console.In.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    if (Console.IsInputRedirected) screen.WriteLine("> " + line.Trim());
    string rest = words.Length > 1 ? words[1] : "";
    var reader = UnityEngine.Object.FindObjectOfType<JsonWebReader>();
    var box = reader.Message.GetComponent<GestorMessageController>();
    bool done = true;
    switch (words[0])
    {
        case "install": done = Press(Card(rest)?.btnInstalar); break;
        case "update": done = Press(Card(rest)?.btnActualizar); break;
        case "delete": done = Press(Card(rest)?.btnBorrar); break;
        case "confirm": done = Host.Click(box.ButtonConf); break;
        case "cancel": done = Host.Click(box.ButtonCancel); break;
        case "search": Host.Type(reader.Buscador.GetComponentInChildren<TMP_InputField>(), rest); break;
        case "wait": Host.Run(float.TryParse(rest, out float s) ? s : 1f); break;
        case "quit": return;
        default: screen.WriteLine(help); continue;
    }
    if (!done) screen.WriteLine("(that button is not on screen or can't be clicked)");
    Host.Run(2f);
    Show();
}

bool Press(GameObject button) => button != null && Host.Click(button);

// Card N (from 1) of the catalog list, in the list's order.
RecuadroMASController Card(string n)
{
    var reader = UnityEngine.Object.FindObjectOfType<JsonWebReader>();
    return int.TryParse(n, out int i) && i >= 1 && i <= reader.recuadros.Count ? reader.recuadros[i - 1].GetComponent<RecuadroMASController>() : null;
}

void Show()
{
    var reader = UnityEngine.Object.FindObjectOfType<JsonWebReader>();
    screen.WriteLine("---------------- screen ----------------");
    if (reader.txtNoInternet.gameObject.activeInHierarchy) screen.WriteLine(reader.txtNoInternet.text);
    for (int i = 0; i < reader.recuadros.Count; i++)
    {
        var card = reader.recuadros[i].GetComponent<RecuadroMASController>();
        if (!card.gameObject.activeInHierarchy) continue;
        string buttons = string.Join(", ", new[]
        {
            card.btnInstalar.activeInHierarchy ? "[install]" : null,
            card.btnActualizar.activeInHierarchy ? "[update: " + card.txtBtnActaulizar.text + "]" : null,
            card.btnBorrar.activeInHierarchy ? "[delete]" : null,
            card.iconoDescargando.activeInHierarchy ? "downloading " + Mathf.RoundToInt(card.barracarga.transform.localScale.x * 100) + "%" : null,
            card.actualizacionTxt.activeInHierarchy ? "(" + card.actualizacionTxt.GetComponent<TMP_Text>().text + ")" : null,
        }.Where(b => b != null));
        screen.WriteLine($"{i + 1}. {card.titulo.text} | {card.especificacion.text} | {buttons}");
    }
    var box = reader.Message.GetComponent<GestorMessageController>();
    if (reader.Message.activeInHierarchy)
        screen.WriteLine("Message: " + box.textoMessage.text + "  [confirm" + (box.ButtonConf.GetComponent<Button>().interactable ? "]" : " (disabled)]")
            + "  [cancel" + (box.ButtonCancel.GetComponent<Button>().interactable ? "]" : " (disabled)]"));
    foreach (string error in Debug.Messages.Where(m => m.StartsWith("Error: ") || m.StartsWith("Exception: "))) screen.WriteLine(error);
    Debug.Messages.Clear();
}
