using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// EVRARIA_RTA2, angles on a circle: its menu, the circle scene (red dial, radius slider, preset
/// angles, fractions and angle names) and the sistematización animation. Its camera is MAS_Camera,
/// the name the dial looks up.
/// </summary>
public static partial class Scenes
{
    // The preset angles of the circles, and the fractions of a turn at the eight anchors.
    static readonly float[] EVRARIA_RTA2_Angulos = { 0, 45, 90, 225 };
    static readonly string[] EVRARIA_RTA2_Fracciones = { "0", "1/8", "1/4", "3/8", "1/2", "5/8", "3/4", "7/8" };

    static void EVRARIA_RTA2(int clips)
    {
        Host.AddScene("EVRARIA_RTA2_MainMenu", () => EVRARIA_RTA2_MainMenu(clips));
        Host.AddScene("EVRARIA_RTA2_Circulo", EVRARIA_RTA2_Circulo);
        Host.AddScene("EVRARIA_RTA2_Sistematizacion", EVRARIA_RTA2_Sistematizacion);
    }

    // The menu: buttons that open the circle and the sistematización through ChangeScene.
    static void EVRARIA_RTA2_MainMenu(int clips)
    {
        FirstScene("EVRARIA_RTA2_MainMenu", clips, "MAS_Camera");
        new GameObject("CanvasCarga", typeof(EVRARIA_RTA2_CanvasCarga));
        var escenas = new GameObject("sceneManager").AddComponent<ChangeScene>();
        Boton(null, "BtnCirculo", escenas, "changeSceneString", "EVRARIA_RTA2_Circulo");
        Boton(null, "BtnSistematizacion", escenas, "changeSceneString", "EVRARIA_RTA2_Sistematizacion");
    }

    // The circle: the red dial filling the ring, the radius slider, the preset angles that turn the
    // circles, and the panels of fractions and angle names shown and hidden by their buttons.
    static void EVRARIA_RTA2_Circulo()
    {
        var camara = ActivityScene("EVRARIA_RTA2_Circulo", "MAS_Camera");
        new GameObject("CanvasCarga", typeof(EVRARIA_RTA2_CanvasCarga));
        var escenas = new GameObject("sceneManager").AddComponent<ChangeScene>();
        Boton(null, "BtnMenu", escenas, "changeSceneString", "EVRARIA_RTA2_MainMenu");

        var verde = new GameObject("CirculoVerde", typeof(Image));
        var punteado = new GameObject("CirculoPunteado", typeof(Image));
        var llenado = new GameObject("CirculoLlenado", typeof(Image));
        var dial = new GameObject("Dial");
        var rojo = Child(dial, "BotonRojo", typeof(BoxCollider2D)).AddComponent<EVRARIA_RTA2_BotonRojo>();
        Host.Set(rojo, "imagenCirculoLlenado", llenado);
        Host.Set(rojo, "camaraMas", camara);
        Host.Set(rojo, "parentBtnRojo", dial.transform);

        var slider = new GameObject("SliderRadio", typeof(Slider)).GetComponent<Slider>();
        slider.value = 1;
        var tamano = slider.gameObject.AddComponent<EVRARIA_RTA2_Slider>();
        Host.Set(tamano, "spritesCirculoPuntitos", Enumerable.Range(0, 18).Select(i => Imagen("Círculo punteado " + i)).ToArray());
        Host.Set(tamano, "imagenCirculoPunteado", punteado);
        Host.Set(tamano, "transCirculoVerde", verde.transform);
        Host.Set(tamano, "transCirculoPunteado", punteado.transform);
        Host.Set(tamano, "transCirculoRojo", rojo.transform);
        slider.onValueChanged.AddPersistentListener(tamano, "CambiarSlider");

        foreach (float angulo in EVRARIA_RTA2_Angulos)
        {
            var boton = new GameObject("BtnAngulo" + angulo, typeof(Image), typeof(Button));
            var rotar = boton.AddComponent<EVRARIA_RTA_RotarCirculo>();
            Host.OnClick(boton.GetComponent<Button>(), rotar, "RotarObjetos");
            rotar.AnguloEnZAlQueRotar = angulo;
            Host.Set(rotar, "objetosARotar", new[] { verde.transform, punteado.transform });
        }

        var fracciones = new GameObject("Fracciones");
        Host.Set(fracciones.AddComponent<EVRARIA_RTA2_Fracciones>(), "transFracciones",
            EVRARIA_RTA2_Fracciones.Select((f, i) => Texto(fracciones, "Fraccion" + i, f).transform).ToArray());
        var nombres = new GameObject("NombresAngulos", typeof(Image));
        Host.Set(nombres.AddComponent<EVRARIA_RTA2_NombresAngulos>(), "objetosSpritesNombres", new[] { "0° a 45°", "45° a 90°", "90° a 200°", "225° a 300°" }
            .Select((banda, i) => { var g = Child(nombres, "NombreAngulo" + (i + 1), typeof(Image)); g.GetComponent<Image>().sprite = Imagen("Nombres de los ángulos de " + banda); return g; }).ToArray());
        MostrarEsconder("BtnFracciones", fracciones, "Mostrar fracciones", "Ocultar fracciones");
        MostrarEsconder("BtnNombres", nombres, "Mostrar nombres", "Ocultar nombres");
    }

    // A button that shows and hides a panel, its label switching between the two texts.
    static void MostrarEsconder(string name, GameObject panel, string texto1, string texto2)
    {
        var boton = new GameObject(name, typeof(Image), typeof(Button));
        var label = Child(boton, "Txt" + name, typeof(Text)).GetComponent<Text>();
        label.text = texto1;
        var mostrar = boton.AddComponent<EVRARIA_RTA2_MostrarEsconder>();
        Host.Set(mostrar, "objeto", panel);
        Host.Set(mostrar, "texto1", texto1);
        Host.Set(mostrar, "texto2", texto2);
        Host.OnClick(boton.GetComponent<Button>(), mostrar, "MostarEsconderGameObject");
        panel.SetActive(false);
    }

    // The sistematización: its animation with play, pause, step back and forward, and the menu.
    static void EVRARIA_RTA2_Sistematizacion()
    {
        ActivityScene("EVRARIA_RTA2_Sistematizacion", "MAS_Camera");
        new GameObject("sceneManager").AddComponent<ChangeScene>();
        var sistematizacion = new GameObject("Sistematizacion", typeof(Animator)).AddComponent<EVRARIA_RTA2_AnimSistematizacion>();
        Host.Set(sistematizacion, "anim", sistematizacion.gameObject);
        Boton(null, "BtnIniciar", sistematizacion, "ActivarAnimacion");
        Boton(null, "BtnPlay", sistematizacion, "PlayAnimacion");
        Boton(null, "BtnPausa", sistematizacion, "PausarAnimacion");
        Boton(null, "BtnAnterior", sistematizacion, "IrAPantallaAnteriorEnLaAnimacion");
        Boton(null, "BtnSiguiente", sistematizacion, "IrAPantallaSiguienteEnLaAnimacion");
        Boton(null, "BtnMenu", sistematizacion, "IrAMenuPrincipal");
    }
}
