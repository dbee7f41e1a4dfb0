/*
 * Drives the launcher's catalog screen from start to finish against a catalog served from the
 * Sample folder. Each test launches the reader, finds a card by its codigo, clicks the card's
 * buttons through Host, and advances simulated time with Host.Run so that downloads and dialogs
 * can finish. It then checks three things: the files written under the data folder, the entries in
 * Local.MAS, and which buttons the card shows. Tests that change the catalog first copy Sample
 * into a temp folder, so the shared sample is never edited.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// The catalog jobs, each through the launcher's scripts joined as the start joins them.
public class CatalogTests : LauncherFixture
{
    [Fact]
    public void G02_CatalogCardsFromTheServer()
    {
        // The local record is written before Launch so the start reads it. This makes MEDIA_MAS1
        // count as already installed at version 1.
        File.WriteAllText(LocalJson, "{\"MAS\": [{\"codigo\": \"MEDIA_MAS1\", \"version\": 1}]}");
        string url = Serve(Sample);
        var reader = Launch(url);

        var cards = reader.recuadros.Select(r => r.GetComponent<RecuadroMASController>()).ToList();
        var sample = JsonUtility.FromJson<JsonWrapper>(File.ReadAllText(Path.Combine(Sample, "catalog.json")));
        // Assert.Equal on sequences compares element by element. So the cards must follow the
        // catalog's MAS order, minus every code listed in funados.
        Assert.Equal(sample.MAS.Select(m => m.codigo).Except(sample.funados), cards.Select(c => c.codigo));
        Assert.DoesNotContain("EVRARIA_RTA1", cards.Select(c => c.codigo));
        Assert.Equal(new[] { "Volumen de prismas y cilindros", "Figuras planas" }, cards.Take(2).Select(c => c.titulo.text));
        Assert.Equal(new[] { "Geometría", "Geometría", "Números" }, cards.Take(3).Select(c => c.especificacion.text));
        // Every card must be active and parented directly to rootContainer, not nested deeper.
        Assert.All(cards, c => Assert.True(c.gameObject.activeInHierarchy && c.transform.parent == reader.rootContainer));
        Assert.All(cards, c => Assert.NotNull(c.pantalla.GetComponent<Image>().sprite));
        // The search component must hold the very same card objects, in the same order, as
        // recuadros.
        Assert.Equal(reader.recuadros, reader.Buscador.GetComponent<BuscadorController>().ListaObjetos);

        // Version 1 here, 2 on the server: the card offers the update.
        Assert.True(cards[0].btnActualizar.activeInHierarchy);
        Assert.False(cards[0].btnInstalar.activeInHierarchy);
        Assert.Equal("Actualizar", cards[0].txtBtnActaulizar.text);
        Assert.True(cards[0].actualizacionTxt.activeInHierarchy);
        Assert.True(cards[1].btnInstalar.activeInHierarchy);
        Assert.False(cards[1].btnActualizar.activeInHierarchy);
        Assert.False(cards[1].actualizacionTxt.activeInHierarchy);
        // All three of card 1's buttons carry id 1, the same value as the card's index in the
        // list.
        Assert.Equal(new[] { 1, 1, 1 }, new[] { cards[1].btnInstalar, cards[1].btnActualizar, cards[1].btnBorrar }.Select(b => b.GetComponent<ButtonMAS_ID>().id));

        Assert.False(reader.txtNoInternet.gameObject.activeInHierarchy);
        Assert.False(reader.Message.activeInHierarchy);
        Assert.Equal(3, Local.gestoractual);
        NoFaults();

        // The server stops: on the next start the list gives way to the no-internet text.
        server.Dispose();
        server = null;
        Host.Reset();
        // The same url is reused, so the second start reaches the stopped server and gets no
        // catalog.
        reader = Launch(url);
        Assert.Empty(reader.recuadros);
        // With no catalog the list itself is hidden, not just left empty.
        Assert.False(reader.rootContainer.gameObject.activeInHierarchy);
        Assert.True(reader.txtNoInternet.gameObject.activeInHierarchy);
    }

    [Fact]
    public void G03_InstallFromCatalog()
    {
        var reader = Launch(Serve(Sample));
        var card = Card(reader, "MEDIA_MAS1");

        // Host.Click returns false when the button cannot be clicked, so asserting true proves the
        // install button was live.
        Assert.True(Host.Click(card.btnInstalar));
        // These are checked before any time runs, so the card switches to the downloading state at
        // the moment of the click.
        Assert.True(card.iconoDescargando.activeInHierarchy);
        Assert.False(card.btnInstalar.activeInHierarchy);
        // Three simulated seconds give every download coroutine time to finish.
        Host.Run(3f);

        string served = Path.Combine(Sample, "files", "MEDIA_MAS1");
        string res = Path.Combine(data, "Resources", "MEDIA_MAS1");
        // Each pair is an installed path and the served file it must match byte for byte. The
        // pairs show the renames on install: icon.png becomes MEDIA_MAS1_icon.png, captures gain
        // the code as a prefix, and the two PDFs take the activity's title.
        foreach (var (file, from) in new[]
        {
            (BundleFile("MEDIA_MAS1"), Path.GetFileName(BundleFile("MEDIA_MAS1"))),
            (Path.Combine(data, "MAS", "MEDIA_MAS1", "Extras", "MEDIA_MAS1_extra1.unity3d"), "MEDIA_MAS1_extra1.unity3d"),
            (Path.Combine(data, "MAS", "MEDIA_MAS1", "Extras", "MEDIA_MAS1_extra2.unity3d"), "MEDIA_MAS1_extra2.unity3d"),
            (Path.Combine(res, "Clip_0.webm"), "Clip_0.webm"),
            (Path.Combine(res, "Clip_1.webm"), "Clip_1.webm"),
            (Path.Combine(res, "Narracion.txt"), "Narracion.txt"),
            (Path.Combine(res, "MEDIA_MAS1_icon.png"), "icon.png"),
            (Path.Combine(res, "capturas", "MEDIA_MAS1_cap1.png"), "cap1.png"),
            (Path.Combine(res, "capturas", "MEDIA_MAS1_cap2.png"), "cap2.png"),
            (Path.Combine(res, "documentos", "GuiaDocente_Volumen de prismas y cilindros.pdf"), "guia_docente.pdf"),
            (Path.Combine(res, "documentos", "FichaEstudiante_Volumen de prismas y cilindros.pdf"), "ficha_estudiante.pdf"),
        })
            Assert.Equal(File.ReadAllBytes(Path.Combine(served, from)), File.ReadAllBytes(file));

        // Assert.Single fails unless exactly one entry exists, and returns it. Its version is the
        // server's version 2, not a local one.
        var entry = Assert.Single(Local.MAS);
        Assert.Equal(("MEDIA_MAS1", 2, "MEDIA_MAS1_MainMenu"), (entry.codigo, entry.version, entry.scene));
        Assert.True(card.btnActualizar.activeInHierarchy);
        Assert.Equal("Actualizado", card.txtBtnActaulizar.text);
        Assert.True(card.btnBorrar.activeInHierarchy);
        Assert.False(card.iconoDescargando.activeInHierarchy);
        // Installing one activity leaves the other cards' buttons as they were.
        Assert.True(Card(reader, "EVRARIA_MAS2").btnInstalar.activeInHierarchy);
        // The download counter must return to 0, or later installs would see one still running.
        Assert.Equal(0, reader.Manager.GetComponent<GestorManagerController>().descargando);
        NoFaults();
    }

    [Fact]
    public void G03_FailedBundleDownloadLeavesItNotInstalled()
    {
        // The copy lets this test delete a served file without touching the shared Sample.
        string served = CopyOf(Sample, Path.Combine(temp, "served"));
        // Only the bundle is removed, so the extras and resources still download and the install
        // must still fail as a whole.
        File.Delete(Path.Combine(served, "files", "MEDIA_MAS1", Path.GetFileName(BundleFile("MEDIA_MAS1"))));
        var reader = Installed(Serve(served), "MEDIA_MAS1");

        var card = Card(reader, "MEDIA_MAS1");
        Assert.Empty(Local.MAS);
        Assert.True(card.btnInstalar.activeInHierarchy);
        Assert.False(card.btnActualizar.activeInHierarchy || card.iconoDescargando.activeInHierarchy);
        Assert.Equal(0, reader.Manager.GetComponent<GestorManagerController>().descargando);
    }

    [Fact]
    public void G03_LauncherTooOldIsAskedToUpdate()
    {
        // gestorVersion 0 makes the launcher older than anything the catalog requires.
        var reader = Launch(Serve(Sample), gestorVersion: 0);

        Assert.True(Host.Click(Card(reader, "MEDIA_MAS1").btnInstalar));
        Host.Run(2f);

        Assert.True(reader.Message.activeInHierarchy);
        Assert.StartsWith("Este recurso no es compatible con esta versión del programa", Box(reader).textoMessage.text);
        Assert.Empty(Local.MAS);
        // A refused install leaves no partial folder behind.
        Assert.False(Directory.Exists(Path.Combine(data, "MAS", "MEDIA_MAS1")));
        Assert.True(Card(reader, "MEDIA_MAS1").btnInstalar.activeInHierarchy);
        // The confirm button only closes the message. The card stays installable.
        Assert.True(Host.Click(Box(reader).ButtonConf));
        Assert.False(reader.Message.activeInHierarchy);
    }

    [Fact]
    public void G04_UpdateFromCatalog()
    {
        string served = CopyOf(Sample, Path.Combine(temp, "served"));
        // The entry gains a scripts list pointing at a file under files/MEDIA_MAS1, so the update
        // has a script to clear.
        EditCatalog(served, mas => mas["scripts"] = new JsonArray("{{base}}/files/MEDIA_MAS1/MEDIA_MAS1_Conteo.cs"));
        string url = Serve(served);
        // This installs the served version before the catalog is bumped.
        Installed(url, "MEDIA_MAS1");
        // What an editor run downloads of the scripts it keeps under ScriptsMAS/.
        string script = Path.Combine(data, "ScriptsMAS", "MEDIA_MAS1_Conteo.cs");
        Directory.CreateDirectory(Path.GetDirectoryName(script));
        File.WriteAllText(script, "// v2");

        // The server gets version 3: a new bundle and clip, and one extra fewer.
        EditCatalog(served, mas => { mas["version"] = 3; mas["extras"].AsArray().RemoveAt(1); });
        string files = Path.Combine(served, "files", "MEDIA_MAS1");
        // All three platform bundles are rewritten, so whichever one BundleFile picks has the new
        // content.
        foreach (string os in new[] { "win", "mac", "lin" }) File.WriteAllText(Path.Combine(files, "MEDIA_MAS1_" + os + ".unity3d"), "bundle v3");
        File.WriteAllText(Path.Combine(files, "Clip_0.webm"), "clip v3");

        // Resetting and launching again makes the start read the bumped catalog and mark the card
        // for update.
        Host.Reset();
        var reader = Launch(url);
        var card = Card(reader, "MEDIA_MAS1");
        Assert.Equal("Actualizar", card.txtBtnActaulizar.text);
        Assert.True(card.actualizacionTxt.activeInHierarchy);

        Assert.True(Host.Click(card.btnActualizar));
        Host.Run(3f);

        Assert.Equal("bundle v3", File.ReadAllText(BundleFile("MEDIA_MAS1")));
        Assert.Equal("clip v3", File.ReadAllText(Path.Combine(data, "Resources", "MEDIA_MAS1", "Clip_0.webm")));
        string extras = Path.Combine(data, "MAS", "MEDIA_MAS1", "Extras");
        // Only extra1 remains, because the dropped extra was deleted rather than just left in
        // place.
        Assert.Equal(new[] { "MEDIA_MAS1_extra1.unity3d" }, Directory.GetFiles(extras).Select(Path.GetFileName));
        // The update removes the script kept from the earlier run.
        Assert.False(File.Exists(script));
        var entry = Assert.Single(Local.MAS);
        Assert.Equal((3, 1), (entry.version, entry.extras.Length));
        Assert.Equal("Actualizado", card.txtBtnActaulizar.text);
        Assert.False(card.actualizacionTxt.activeInHierarchy);
        NoFaults();
    }

    [Fact]
    public void G05_DeleteFromCatalog()
    {
        var reader = Installed(Serve(Sample), "MEDIA_MAS1");
        var card = Card(reader, "MEDIA_MAS1");
        // The activity was opened: its bundle is loaded.
        var manager = reader.Manager.GetComponent<GestorManagerController>();
        // Loading the bundle and adding it to LoadedBundles forces the delete to unload it before
        // the files can go.
        var bundle = AssetBundle.LoadFromFile(BundleFile("MEDIA_MAS1"));
        manager.LoadedBundles.Add(bundle);

        Assert.True(Host.Click(card.btnBorrar));
        Assert.True(reader.Message.activeInHierarchy);
        Assert.StartsWith("¿Esta seguro que desea eliminar este recurso?", Box(reader).textoMessage.text);
        // Cancelling must leave every file and the entry in place.
        Assert.True(Host.Click(Box(reader).ButtonCancel));
        Host.Run(0.5f);
        Assert.False(reader.Message.activeInHierarchy);
        Assert.True(File.Exists(BundleFile("MEDIA_MAS1")));
        Assert.Single(Local.MAS);

        Assert.True(Host.Click(card.btnBorrar));
        Assert.True(Host.Click(Box(reader).ButtonConf));
        Host.Run(0.5f);

        Assert.False(reader.Message.activeInHierarchy);
        Assert.False(Directory.Exists(Path.Combine(data, "MAS", "MEDIA_MAS1")));
        Assert.False(Directory.Exists(Path.Combine(data, "Resources", "MEDIA_MAS1")));
        Assert.Empty(Local.MAS);
        // Unity's bool conversion of an object is false once it has been unloaded.
        Assert.False(bundle);
        Assert.Empty(manager.LoadedBundles);
        Assert.True(card.btnInstalar.activeInHierarchy);
        Assert.False(card.btnActualizar.activeInHierarchy);
        // The delete counter must return to 0, matching the download counter after an install.
        Assert.Equal(0, manager.eliminando);
        NoFaults();
    }

    [Fact]
    public void G05_DeletingAnEntryWithoutCodeKeepsTheOthers()
    {
        string served = CopyOf(Sample, Path.Combine(temp, "served"));
        var catalog = JsonNode.Parse(File.ReadAllText(Path.Combine(served, "catalog.json")));
        // The second catalog entry is cloned with an empty codigo and appended, so two entries
        // share the rest of their data.
        var sinCodigo = catalog["MAS"][1].DeepClone();
        sinCodigo["codigo"] = "";
        catalog["MAS"].AsArray().Add(sinCodigo);
        File.WriteAllText(Path.Combine(served, "catalog.json"), catalog.ToJsonString());
        string url = Serve(served);
        // MEDIA_MAS1 is installed first, then the empty-code card, so both are installed before
        // the delete.
        Assert.True(Host.Click(Card(Installed(url, "MEDIA_MAS1"), "").btnInstalar));
        Host.Run(3f);

        // On the next start the entry shows as installed, and the user deletes it.
        Host.Reset();
        var reader = Launch(url);
        Assert.True(Host.Click(Card(reader, "").btnBorrar));
        Assert.True(Host.Click(Box(reader).ButtonConf));
        Host.Run(0.5f);

        // Deleting the empty-code entry must not match MEDIA_MAS1's folders or its Local.MAS
        // entry.
        Assert.True(File.Exists(BundleFile("MEDIA_MAS1")));
        Assert.Equal(new[] { "MEDIA_MAS1" }, Local.MAS.Select(m => m.codigo));
    }

    [Fact]
    public void G14_FirstStartOfflineShowsTheReminder()
    {
        string url = Serve(Sample);
        // The server is stopped before the first launch, so this start never gets a catalog.
        server.Dispose();
        server = null;
        var reader = Launch(url);

        var box = Box(reader);
        Assert.True(reader.Message.activeInHierarchy);
        Assert.StartsWith("Recuerda utilizar periódicamente este software conectado a internet", box.textoMessage.text);
        // Only the confirm button is clickable on the reminder, so this click returns false.
        Assert.False(Host.Click(box.ButtonCancel));
        Assert.True(Host.Click(box.ButtonConf));
        Assert.False(reader.Message.activeInHierarchy);
        Assert.True(reader.txtNoInternet.gameObject.activeInHierarchy);

        // Back on the launcher later in the same run: no reminder.
        Host.LoadScene("sc_Gestor");
        Host.Run(0.5f);
        // A fresh lookup is needed because the earlier reader belonged to the replaced scene.
        reader = UnityEngine.Object.FindObjectOfType<JsonWebReader>();
        Assert.False(reader.Message.activeInHierarchy);
    }
}
