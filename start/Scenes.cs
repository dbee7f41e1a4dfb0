using System;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// The launcher's scenes, built as their scene files would be: objects with the names and fields
/// the scripts look up, buttons wired to their handlers. The start program and the tests register
/// them the same way.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Registers the splash (build index 0) and the launcher (1). The manager asks catalogUrl for the
    /// catalog and reports gestorVersion as the launcher's version.
    /// </summary>
    public static void Register(string catalogUrl, int gestorVersion)
    {
        Host.AddScene("sc_Splash", () => sc_Splash(catalogUrl, gestorVersion));
        Host.AddScene("sc_Gestor", sc_Gestor);
        Host.AddScene("sc_Biblioteca", sc_Biblioteca);
        Host.AddScene("sc_MAS", sc_MAS);
        Host.SetBuildOrder("sc_Splash", "sc_Gestor");
    }

    // The manager, which lives on through every scene, and the loader that opens the launcher.
    static void sc_Splash(string catalogUrl, int gestorVersion)
    {
        var manager = new GameObject("ManagerGestor").AddComponent<GestorManagerController>();
        Host.Set(manager, "url", catalogUrl);
        Host.Set(manager, "gestorVersion", gestorVersion);
        Host.Set(new GameObject("LoadScene").AddComponent<LoadScene>(), "panelCarga", new GameObject("PanelCarga"));
    }

    // The catalog: its list and card template, the no-internet text, the message box, the search
    // box and the offline reminder.
    static void sc_Gestor()
    {
        var message = Mensaje("");
        var recuadro = Recuadro(CardButton);

        var contenido = new GameObject("Contenido");
        var sinInternet = new GameObject("TxtNoInternet").AddComponent<TextMeshProUGUI>();
        sinInternet.text = "Sin conexión a internet: conéctate para ver el catálogo de recursos.";

        var buscador = Buscador();

        var lector = new GameObject("JsonWebReader").AddComponent<JsonWebReader>();
        Host.Set(lector, "RecuadroMas", recuadro);
        Host.Set(lector, "Message", message);
        Host.Set(lector, "Buscador", buscador);
        Host.Set(lector, "rootContainer", contenido);
        Host.Set(lector, "txtNoInternet", sinInternet);

        Host.Set(new GameObject("PreguntarSiActualice").AddComponent<PreguntarSiActualice>(), "Message", message);
        Navegar("BtnBiblioteca", "sc_Biblioteca");
    }

    // The message box, closed, with its text as the scene holds it.
    static GameObject Mensaje(string texto)
    {
        var message = new GameObject("Message");
        var box = message.AddComponent<GestorMessageController>();
        Host.Set(box, "textoMessage", Child(message, "TextoMessage", typeof(TextMeshProUGUI)));
        box.textoMessage.text = texto;
        Host.Set(box, "ButtonConf", Child(message, "ButtonConf", typeof(Button)));
        Host.Set(box, "ButtonCancel", Child(message, "ButtonCancel", typeof(Button)));
        Host.OnClick(box.ButtonConf.GetComponent<Button>(), box, "confirmar");
        Host.OnClick(box.ButtonCancel.GetComponent<Button>(), box, "cancelar");
        message.SetActive(false);
        return message;
    }

    // A card template (inactive); boton makes each of its buttons with the handler the card wires.
    static GameObject Recuadro(Func<GameObject, string, string, GameObject> boton)
    {
        var recuadro = new GameObject("RecuadroMas");
        var card = recuadro.AddComponent<RecuadroMASController>();
        Host.Set(card, "pantalla", Child(recuadro, "Pantalla", typeof(Image)));
        Host.Set(card, "titulo", Child(recuadro, "Titulo", typeof(TextMeshProUGUI)));
        Host.Set(card, "especificacion", Child(recuadro, "Especificacion", typeof(TextMeshProUGUI)));
        Host.Set(card, "descripcion", Child(recuadro, "Descripcion", typeof(TextMeshProUGUI)));
        Host.Set(card, "actualizacionTxt", Child(recuadro, "ActualizacionTxt", typeof(TextMeshProUGUI)));
        card.actualizacionTxt.GetComponent<TextMeshProUGUI>().text = "Actualización disponible";
        Host.Set(card, "btnInstalar", boton(recuadro, "BtnInstalar", "instalar"));
        Host.Set(card, "btnActualizar", boton(recuadro, "BtnActualizar", "actualizar"));
        Host.Set(card, "txtBtnActaulizar", Child(card.btnActualizar, "TxtBtnActualizar", typeof(TextMeshProUGUI)));
        // Delete sits on the update button, so it shows only for an installed activity.
        Host.Set(card, "btnBorrar", boton(card.btnActualizar, "BtnBorrar", "borrar"));
        Host.Set(card, "iconoDescargando", Child(recuadro, "IconoDescargando"));
        Host.Set(card, "barracarga", Child(card.iconoDescargando, "BarraCarga", typeof(Image)));
        recuadro.SetActive(false);
        return recuadro;
    }

    // The search box: typing runs buscar.
    static BuscadorController Buscador()
    {
        var buscador = new GameObject("Buscador").AddComponent<BuscadorController>();
        Child(buscador.gameObject, "InputBuscar", typeof(TMP_InputField)).GetComponent<TMP_InputField>()
            .onValueChanged.AddPersistentListener(buscador, "buscar");
        return buscador;
    }

    // A button that opens another of the launcher's scenes through ChangeScene.
    static void Navegar(string name, string scene)
    {
        var button = new GameObject(name, typeof(Button));
        Host.OnClick(button.GetComponent<Button>(), button.AddComponent<ChangeScene>(), "changeSceneString", scene);
    }

    // A button under parent (at the root when parent is null), wired to target's method as a scene
    // file wires it.
    static Button Boton(GameObject parent, string name, UnityEngine.Object target, string method, object arg = null)
    {
        var button = (parent ? Child(parent, name, typeof(Image), typeof(Button)) : new GameObject(name, typeof(Image), typeof(Button))).GetComponent<Button>();
        Host.OnClick(button, target, method, arg);
        return button;
    }

    // A text under parent.
    static TextMeshProUGUI Texto(GameObject parent, string name, string text = "")
    {
        var texto = Child(parent, name, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
        texto.text = text;
        return texto;
    }

    // A UI text (UnityEngine.UI.Text) under parent.
    static Text TextoUI(GameObject parent, string name, string text = "")
    {
        var texto = Child(parent, name, typeof(Text)).GetComponent<Text>();
        texto.text = text;
        return texto;
    }

    static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        var child = new GameObject(name, components);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    // A card button: its ButtonMAS_ID gets the click, as the card prefab wires it.
    static GameObject CardButton(GameObject parent, string name, string method)
    {
        var button = Child(parent, name, typeof(Button));
        Host.OnClick(button.GetComponent<Button>(), button.AddComponent<ButtonMAS_ID>(), method);
        return button;
    }
}
