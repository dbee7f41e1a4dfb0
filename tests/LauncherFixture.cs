/*
 * Gives each catalog and library test its own data folder under the temp path, seeded with the
 * file.json shipped beside the tests. It also holds an optional catalog server that serves a
 * folder over HTTP. Launch starts the program from the splash against a catalog URL, and Installed
 * builds on it to install one activity through its card. Card and Box then reach the launcher's
 * cards and message box. Dispose stops the server, resets the Host and deletes the whole temp
 * folder, so nothing a test writes outlives it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// The launcher as the start joins it (Scenes), against the catalog server stand-in on 127.0.0.1
// and a temporary data folder; the catalog and library tests start from here.
public abstract class LauncherFixture : IDisposable
{
    protected static readonly string Sample = Path.Combine(AppContext.BaseDirectory, "data");
    /// <summary>
    /// A fresh GUID per fixture instance keeps each test's files apart.
    /// </summary>
    protected readonly string temp = Path.Combine(Path.GetTempPath(), "gestor-tests-" + Guid.NewGuid().ToString("N"));
    protected readonly string data;
    protected CatalogServer.Server server;

    protected LauncherFixture()
    {
        // The Host is reset first so a previous test's scenes and objects don't carry into this
        // one.
        Host.Reset();
        data = Path.Combine(temp, "data");
        Directory.CreateDirectory(Path.Combine(data, "Json"));
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Json", "file.json"), LocalJson);
    }

    public void Dispose()
    {
        server?.Dispose();
        Host.Reset();
        Directory.Delete(temp, true);
    }

    protected string LocalJson => Path.Combine(data, "Json", "file.json");
    protected JsonWrapper Local => JsonUtility.FromJson<JsonWrapper>(File.ReadAllText(LocalJson));
    /// <summary>
    /// A bundle sits in MAS/&lt;code&gt;/ and is named with a win or lin suffix for the running OS.
    /// </summary>
    protected string BundleFile(string codigo) => Path.Combine(data, "MAS", codigo, codigo + "_" + (OperatingSystem.IsWindows() ? "win" : "lin") + ".unity3d");

    protected string Serve(string folder)
    {
        // Only one server runs at a time, so a new Serve stops the previous one. Port 0 lets the
        // OS choose a free port, which is read back through BaseUrl.
        server?.Dispose();
        server = new CatalogServer.Server(folder, 0);
        server.Start();
        return server.BaseUrl + "catalog.json";
    }

    // The program's start: the splash, then the launcher a second later, reading the catalog.
    protected JsonWebReader Launch(string catalogUrl, int gestorVersion = 3)
    {
        Host.SetDataPath(data);
        Scenes.Register(catalogUrl, gestorVersion);
        Host.LoadScene("sc_Splash");
        // 2 s covers the splash's one-second wait and the launcher's start. The reader is looked
        // up after that and is null if the launcher never came up.
        Host.Run(2f);
        return UnityEngine.Object.FindObjectOfType<JsonWebReader>();
    }

    protected static RecuadroMASController Card(JsonWebReader reader, string codigo) =>
        reader.recuadros.Select(r => r.GetComponent<RecuadroMASController>()).Single(c => c.codigo == codigo);

    protected static GestorMessageController Box(JsonWebReader reader) => reader.Message.GetComponent<GestorMessageController>();

    protected JsonWebReader Installed(string catalogUrl, string codigo)
    {
        var reader = Launch(catalogUrl);
        // Installing runs through the card's install button, and 3 s are allowed for it to finish.
        Assert.True(Host.Click(Card(reader, codigo).btnInstalar));
        Host.Run(3f);
        return reader;
    }

    protected static string CopyOf(string folder, string to)
    {
        // Copies the tree file by file, so a test can change a served catalog without touching the
        // shared Sample folder.
        foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(folder, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        return to;
    }

    protected static void EditCatalog(string folder, Action<JsonNode> edit)
    {
        string path = Path.Combine(folder, "catalog.json");
        var catalog = JsonNode.Parse(File.ReadAllText(path));
        // Only the first activity entry of the catalog is passed to the edit.
        edit(catalog["MAS"][0]);
        File.WriteAllText(path, catalog.ToJsonString());
    }

    /// <summary>
    /// Any logged exception or error fails the test.
    /// </summary>
    protected static void NoFaults() => Assert.DoesNotContain(Debug.Messages, m => m.StartsWith("Exception: ") || m.StartsWith("Error: "));
}
