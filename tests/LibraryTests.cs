/*
 * Checks the launcher's library of installed activities: which entries it lists, deleting one,
 * filtering by text and curricular axis, and running an activity into sc_MAS. Most tests install
 * both sample activities from a server over the Sample folder and open the library through
 * Library. Card and Shown then address its cards by code. Some tests edit file.json or the served
 * catalog after installing. What the library shows then depends on how it reconciles the local
 * file with the installed folders and the served versions.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// The library, its search and axis filter, and opening an activity in sc_MAS, on activities
// installed from the catalog server stand-in.
public class LibraryTests : LauncherFixture
{
    // Both sample activities installed from the catalog, then the library opened from it.
    MAS_DespliegueCompleto Library(string catalogUrl)
    {
        var reader = Installed(catalogUrl, "MEDIA_MAS1");
        Assert.True(Host.Click(Card(reader, "EVRARIA_MAS2").btnInstalar));
        Host.Run(3f);
        Assert.True(Host.Click(GameObject.Find("BtnBiblioteca")));
        Host.Run(1f);
        return Object.FindObjectOfType<MAS_DespliegueCompleto>();
    }

    // An entry with an empty code and no files, first in file.json: its folder would be MAS itself.
    void EntryWithoutCode()
    {
        var local = JsonNode.Parse(File.ReadAllText(LocalJson));
        local["MAS"].AsArray().Insert(0, new JsonObject { ["codigo"] = "" });
        File.WriteAllText(LocalJson, local.ToJsonString());
    }

    static RecuadroMASController Card(MAS_DespliegueCompleto library, string codigo) =>
        library.recuadros.Select(r => r.GetComponent<RecuadroMASController>()).Single(c => c.codigo == codigo);

    static string[] Shown(MAS_DespliegueCompleto library) =>
        library.recuadros.Where(r => r.activeInHierarchy).Select(r => r.GetComponent<RecuadroMASController>().codigo).ToArray();

    [Fact]
    public void G06_LibraryListsTheInstalledActivities()
    {
        // The catalog is served from a copy, so the edit below leaves the shared sample untouched.
        string served = CopyOf(Sample, Path.Combine(temp, "served"));
        string url = Serve(served);
        var reader = Installed(url, "MEDIA_MAS1");
        Assert.True(Host.Click(Card(reader, "EVRARIA_MAS2").btnInstalar));
        Host.Run(3f);
        // After both installs, EVRARIA_MAS2's folder is removed, the served first entry's version
        // is raised to 3 and a code-less entry is added. These are three cases the library meets
        // on opening.
        Directory.Delete(Path.Combine(data, "MAS", "EVRARIA_MAS2"), true);
        EditCatalog(served, mas => mas["version"] = 3);
        EntryWithoutCode();

        Assert.True(Host.Click(GameObject.Find("BtnBiblioteca")));
        Host.Run(1f);
        var library = Object.FindObjectOfType<MAS_DespliegueCompleto>();

        // Only MEDIA_MAS1 gets a card. The entry whose folder is gone and the one without code are
        // dropped, from file.json as well, while the installed bundle stays on disk.
        var card = Assert.Single(library.recuadros).GetComponent<RecuadroMASController>();
        Assert.Equal(("MEDIA_MAS1", "Volumen de prismas y cilindros", "Ejecutar"), (card.codigo, card.titulo.text, card.txtBtnActaulizar.text));
        Assert.NotNull(card.pantalla.GetComponent<Image>().sprite);
        // The update notice shows on the card after the served catalog's first entry was changed
        // to version 3.
        Assert.True(card.actualizacionTxt.activeInHierarchy);
        Assert.Equal(new[] { "MEDIA_MAS1" }, Local.MAS.Select(m => m.codigo));
        Assert.True(File.Exists(BundleFile("MEDIA_MAS1")));
        NoFaults();
    }

    [Fact]
    public void G07_DeleteFromTheLibrary()
    {
        var library = Library(Serve(Sample));

        // Deleting asks first: the message box opens with the deleteFromLocal action and acts only
        // on confirmation.
        Assert.True(Host.Click(Card(library, "MEDIA_MAS1").btnBorrar));
        var box = library.Message.GetComponent<GestorMessageController>();
        Assert.True(library.Message.activeInHierarchy);
        Assert.Equal("deleteFromLocal", box.action);
        Assert.True(Host.Click(box.ButtonConf));
        Host.Run(0.5f);

        // Confirming closes the box, removes the activity's MAS and Resources folders and its
        // file.json entry, and hides its card.
        Assert.False(library.Message.activeInHierarchy);
        Assert.False(Directory.Exists(Path.Combine(data, "MAS", "MEDIA_MAS1")));
        Assert.False(Directory.Exists(Path.Combine(data, "Resources", "MEDIA_MAS1")));
        Assert.Equal(new[] { "EVRARIA_MAS2" }, Local.MAS.Select(m => m.codigo));
        Assert.Equal(new[] { "EVRARIA_MAS2" }, Shown(library));
        NoFaults();
    }

    [Fact]
    public void G08_SearchAndAxisFilterShowOnlyMatchingCards()
    {
        var library = Library(Serve(Sample));

        // The upper-case search PLANAS matches EVRARIA_MAS2, whose title is Figuras planas. An
        // empty search shows every card again.
        Host.Type(GameObject.Find("InputBuscar").GetComponent<TMPro.TMP_InputField>(), "PLANAS");
        Assert.Equal(new[] { "EVRARIA_MAS2" }, Shown(library));
        Host.Type(GameObject.Find("InputBuscar").GetComponent<TMPro.TMP_InputField>(), "");
        Assert.Equal(new[] { "MEDIA_MAS1", "EVRARIA_MAS2" }, Shown(library));

        // Both samples fall under the geometry axis and neither under numbers. Eje_ brings back
        // all cards.
        Assert.True(Host.Click(GameObject.Find("EjesCurriculares/Eje_geometria")));
        Assert.Equal(new[] { "MEDIA_MAS1", "EVRARIA_MAS2" }, Shown(library));
        Assert.True(Host.Click(GameObject.Find("EjesCurriculares/Eje_numeros")));
        Assert.Empty(Shown(library));
        Assert.True(Host.Click(GameObject.Find("EjesCurriculares/Eje_")));
        Assert.Equal(new[] { "MEDIA_MAS1", "EVRARIA_MAS2" }, Shown(library));
    }

    [Fact]
    public void G09_RunOpensTheActivityInScMAS()
    {
        var library = Library(Serve(Sample));
        Scenes.RegisterActivity("MEDIA_MAS1_MainMenu", 0);
        // EVRARIA_MAS2 declares no extra bundles, unlike MEDIA_MAS1 below.
        Assert.Empty(Card(library, "EVRARIA_MAS2").btnActualizar.GetComponent<GestorLoadBundle>().extras);

        // Running loads the activity's own bundle first, then its two extras, before any scene
        // change.
        Assert.True(Host.Click(Card(library, "MEDIA_MAS1").btnActualizar));
        var manager = GameObject.Find("ManagerGestor").GetComponent<GestorManagerController>();
        Assert.Equal(new[] { Path.GetFileName(BundleFile("MEDIA_MAS1")), "MEDIA_MAS1_extra1.unity3d", "MEDIA_MAS1_extra2.unity3d" },
            manager.LoadedBundles.Select(b => b.name));
        // Half a second later only sc_MAS is loaded. The activity is selected and its notice about
        // video animations is in the message box.
        Host.Run(0.5f);
        Assert.Equal(new[] { "sc_MAS" }, Host.LoadedScenes);
        Assert.Equal(("MEDIA_MAS1_MainMenu", "MEDIA_MAS1"), (manager.MASScene, manager.MAS_Select.codigo));
        Assert.Equal("Este recurso incluye animaciones en video.", GameObject.Find("Message").GetComponent<GestorMessageController>().textoMessage.text);

        // 1.5 s more adds the activity's main menu scene beside sc_MAS. It is seen through
        // MAS_camera in an 0.8 × 0.8 viewport placed at 0.165, 0.14.
        Host.Run(1.5f);
        Assert.Equal(new[] { "sc_MAS", "MEDIA_MAS1_MainMenu" }, Host.LoadedScenes);
        Rect view = GameObject.Find("MAS_camera").GetComponent<Camera>().rect;
        Assert.Equal(new[] { 0.165f, 0.14f, 0.8f, 0.8f }, new[] { view.x, view.y, view.width, view.height });
        NoFaults();
    }

    [Fact]
    public void G10_SmallListOpensAnotherActivity()
    {
        var library = Library(Serve(Sample));
        Scenes.RegisterActivity("MEDIA_MAS1_MainMenu", 0);
        Scenes.RegisterActivity("EVRARIA_MAS2_MainMenu", 0);
        // The code-less entry is added before running. It is gone from file.json by the time the
        // small list is checked.
        EntryWithoutCode();
        Assert.True(Host.Click(Card(library, "MEDIA_MAS1").btnActualizar));
        Host.Run(2f);

        var list = Object.FindObjectOfType<MAS_Despliegue>();
        // The small list in sc_MAS has one mini card per installed activity, in file.json order.
        Assert.Equal(new[] { "Volumen de prismas y cilindros", "Figuras planas" }, list.recuadros.Select(r => r.GetComponent<RecuadroMASMiniController>().titulo.text));
        Assert.Equal(2, Local.MAS.Count);
        // Clicking the second mini card's picture switches to EVRARIA_MAS2. Its bundle is loaded,
        // its scene replaces MEDIA_MAS1's beside sc_MAS, and no message box remains.
        Assert.True(Host.Click(list.recuadros[1].GetComponent<RecuadroMASMiniController>().pantalla));
        Host.Run(2f);

        var manager = GameObject.Find("ManagerGestor").GetComponent<GestorManagerController>();
        Assert.Equal("EVRARIA_MAS2", manager.MAS_Select.codigo);
        Assert.Contains(Path.GetFileName(BundleFile("EVRARIA_MAS2")), manager.LoadedBundles.Select(b => b.name));
        Assert.Equal(new[] { "sc_MAS", "EVRARIA_MAS2_MainMenu" }, Host.LoadedScenes);
        Assert.False(GameObject.Find("Message"));
        NoFaults();
    }
}
