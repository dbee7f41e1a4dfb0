using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// The library of installed activities, the host scene sc_MAS where an activity opens, and the
/// activities' first scenes.
/// </summary>
public static partial class Scenes
{
    // The library: installed activities as cards that run or delete them, search and axis filter.
    static void sc_Biblioteca()
    {
        var recuadro = Recuadro((parent, name, method) =>
        {
            var button = Child(parent, name, typeof(Button)).GetComponent<Button>();
            if (name == "BtnActualizar")
            {
                Host.OnClick(button, button.gameObject.AddComponent<GestorLoadBundle>(), "cargar");
                Host.OnClick(button, button.gameObject.AddComponent<GESTORChangeScene>(), "cambiarEscena");
            }
            if (name == "BtnBorrar")
            {
                Host.OnClick(button, button.gameObject.AddComponent<RecursosBtnDelete>(), "delete");
            }
            return button.gameObject;
        });
        recuadro.GetComponent<RecuadroMASController>().actualizacionTxt.SetActive(false);
        var biblioteca = new GameObject("Biblioteca").AddComponent<MAS_DespliegueCompleto>();
        Host.Set(biblioteca, "RecuadroMas", recuadro);
        Host.Set(biblioteca, "rootContainer", new GameObject("Contenido"));
        Host.Set(biblioteca, "Message", Mensaje(""));
        Host.Set(biblioteca, "Buscador", Buscador());
        Host.Set(biblioteca, "EjesCurriculares", Ejes());
        Host.Set(biblioteca, "checkUpdates", true);
        Navegar("BtnCatalogo", "sc_Gestor");
    }

    // The host scene of an open activity: the launcher's camera, the loader with its video notice,
    // and the small list of installed activities.
    static void sc_MAS()
    {
        new GameObject("Main Camera", typeof(Camera), typeof(SetearCamaraAspectRatio), typeof(GestorCameraMASController));
        Host.Set(new GameObject("LoadMASScene").AddComponent<LoadMASScene>(), "Message", Mensaje("Este recurso incluye animaciones en video."));

        var mini = new GameObject("RecuadroMasMini").AddComponent<RecuadroMASMiniController>();
        var pantalla = Child(mini.gameObject, "Pantalla", typeof(Image), typeof(Button));
        Host.OnClick(pantalla.GetComponent<Button>(), pantalla.AddComponent<GestorLoadBundle>(), "cargar");
        Host.OnClick(pantalla.GetComponent<Button>(), pantalla.AddComponent<GESTORChangeScene>(), "cambiarEscena");
        Host.Set(mini, "pantalla", pantalla);
        Host.Set(mini, "titulo", Child(mini.gameObject, "Titulo", typeof(TextMeshProUGUI)));
        Host.Set(mini, "especificacion", Child(mini.gameObject, "Especificacion", typeof(TextMeshProUGUI)));
        mini.gameObject.SetActive(false);
        var lista = new GameObject("ListaMAS").AddComponent<MAS_Despliegue>();
        Host.Set(lista, "RecuadroMasMini", mini);
        Host.Set(lista, "rootContainer", new GameObject("ContenidoMini"));
        Host.Set(lista, "Buscador", Buscador());
        Host.Set(lista, "EjesCurriculares", Ejes());
    }

    // The axis filter: a button an axis, and one for every axis.
    static EjesCurricularesController Ejes()
    {
        var ejes = new GameObject("EjesCurriculares").AddComponent<EjesCurricularesController>();
        foreach (string eje in new[] { "", "numeros", "geometria", "numeración", "probabilidad", "algebra" })
        {
            Host.OnClick(Child(ejes.gameObject, "Eje_" + eje, typeof(Button)).GetComponent<Button>(), ejes, "seleccionarEje", eje);
        }
        return ejes;
    }

    /// <summary>
    /// Registers an activity's scenes under its first scene's name. An activity whose scenes are not
    /// built here yet gets a stand-in first scene, which comes with its bundle: what every scene of
    /// an activity has (ActivityScene) and the clip viewer when it has clips.
    /// </summary>
    public static void RegisterActivity(string scene, int clips)
    {
        switch (scene)
        {
            case "RTA_MEDIA2_Menu": RTA_MEDIA2(clips); return;
            case "EVRARIA_RTA2_MainMenu": EVRARIA_RTA2(clips); return;
            case "MEDIA_MAS3_Menu": MEDIA_MAS3(clips); return;
            case "MEDIA_MAS4_Nivel1": MEDIA_MAS4(clips); return;
            case "OBRATOR_RTA1_MainMenu": OBRATOR_RTA1(clips); return;
            case "EVRARIA_MAS2_MainMenu": EVRARIA_MAS2(clips); return;
            case "MEDIA_MAS2_Juego": MEDIA_MAS2(clips); return;
            case "OBRATOR_MAS1_Juego": OBRATOR_MAS1(clips); return;
            case "EVRARIA_MAS3_MainMenu": EVRARIA_MAS3(clips); return;
            case "EVRARIA_MAS1_MainMenu": EVRARIA_MAS1(clips); return;
            case "MEDIA_MAS1_MainMenu": MEDIA_MAS1(clips); return;
            case "MEDIA_MAS5_MainMenu": MEDIA_MAS5(clips); return;
            case "OBRATOR_RTA2_Intro": OBRATOR_RTA2(clips); return;
            case "OBRATOR_RTA3_Menu": OBRATOR_RTA3(clips); return;
        }
        Host.AddScene(scene, () => FirstScene(scene, clips));
    }

    // An activity's first scene: what each of its scenes has, and the clip viewer when the activity
    // has clips.
    static Camera FirstScene(string scene, int clips, string camera = "MAS_camera")
    {
        var camara = ActivityScene(scene, camera);
        if (clips > 0)
        {
            BuildClipViewer(clips);
        }
        return camara;
    }

    // What each scene of an activity has for the launcher: VerificadorNivel (its lvlActual),
    // ScenesCleaner and the camera with MASCameraController, under the name its scripts look up.
    static Camera ActivityScene(string scene, string camera = "MAS_camera")
    {
        Host.Set(new GameObject("VerificadorNivel").AddComponent<VerificarNivel>(), "lvlActual", scene);
        new GameObject("Cleaner").AddComponent<ScenesCleaner>();
        return new GameObject(camera, typeof(Camera), typeof(MASCameraController)).GetComponent<Camera>();
    }

    // An object showing a placeholder picture, under parent (at the root when parent is null),
    // shown or hidden as the scene has it.
    static GameObject Cuadro(GameObject parent, string name, string shows, bool active = true)
    {
        var cuadro = parent ? Child(parent, name, typeof(Image)) : new GameObject(name, typeof(Image));
        cuadro.GetComponent<Image>().sprite = Imagen(shows);
        cuadro.SetActive(active);
        return cuadro;
    }

    // A world object drawn with a placeholder picture, under parent (at the root when parent is null).
    static GameObject Dibujo(GameObject parent, string name, string shows)
    {
        var dibujo = parent ? Child(parent, name, typeof(SpriteRenderer)) : new GameObject(name, typeof(SpriteRenderer));
        dibujo.GetComponent<SpriteRenderer>().sprite = Imagen(shows);
        return dibujo;
    }

    // A blank placeholder picture under the name of what it shows.
    static Sprite Imagen(string name)
    {
        var sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        sprite.name = name;
        return sprite;
    }
}
