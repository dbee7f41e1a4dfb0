/*
 * Tests the EVRARIA_RTA activities. One test checks, on bare objects, how an RTA1 slot frees its
 * siblings. The rest open the RTA2 circle scene or its Sistematizacion from the RTA2 menu and
 * drive them by clicks, drags and slider values. Angulo reads an object's local z rotation in
 * degrees, which the dial and circle assertions compare against. Fill amounts, scales and sprite
 * names are checked against what each control should produce.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// EVRARIA_RTA1's slots, and EVRARIA_RTA2, angles on a circle, played from its menu as the start
// builds it.
public class EVRARIA_RTATests : ActivityFixture
{
    static void OpenCirculo()
    {
        Open("EVRARIA_RTA2_MainMenu");
        Click("BtnCirculo", 1f);
    }

    static float Angulo(string name) => Commands.Find(name).transform.localEulerAngles.z;

    [Fact]
    public void ER1a_DesocuparFreesTheOtherSlotsOfTheSameObject()
    {
        // Builds an occupied slot holding the named object, without needing any scene.
        EVRARIA_RTA1_Posicionador Slot(string name, string objeto)
        {
            var slot = new GameObject(name).AddComponent<EVRARIA_RTA1_Posicionador>();
            slot.nombreObjeto = objeto;
            slot.ocupado = true;
            return slot;
        }
        var actual = Slot("Slot1", "Triangulo");
        var otro = Slot("Slot2", "Triangulo");
        var distinto = Slot("Slot3", "Cuadrado");

        // Freeing one slot frees the other slots holding the same object and retags them drop. The
        // slot itself stays occupied, and a slot with a different object is untouched.
        actual.Desocupar();

        Assert.Equal(new[] { true, false, true }, new[] { actual, otro, distinto }.Select(s => s.ocupado));
        Assert.Equal("drop", otro.tag);
    }

    [Fact]
    public void ER2a_DraggingTheRedDialFillsTheRing()
    {
        OpenCirculo();
        // The ring starts filled for 30°, which is 30/360 of a turn.
        Assert.Equal(30f / 360f, Get<Image>("CirculoLlenado").fillAmount, 3);
        Click("BtnFracciones");

        // Dragging the red button onto a fraction anchor turns the dial to that anchor's angle and
        // fills the ring by angle / 360. Fraccion2 at 90° gives 0.25, and Fraccion6 at 270° gives
        // 0.75.
        Assert.True(Commands.Drag("BotonRojo", "Fraccion2"));
        Assert.Equal(90f, Angulo("Dial"), 1);
        Assert.Equal(0.25f, Get<Image>("CirculoLlenado").fillAmount, 3);
        Assert.True(Commands.Drag("BotonRojo", "Fraccion6"));
        Assert.Equal(0.75f, Get<Image>("CirculoLlenado").fillAmount, 3);
        NoFaults();
    }

    [Fact]
    public void ER2b_RadiusSliderScalesTheCircles()
    {
        OpenCirculo();
        Assert.Equal("Círculo punteado 0", Get<Image>("CirculoPunteado").overrideSprite.name);

        // A radius value of 0.5 scales both circles to 0.65, switches the dotted sprite to index 7
        // and puts the red button at x 1.625, which is 2.5 times that scale. A value of 0 selects
        // index 13, so the index rises as the value falls.
        Assert.True(Commands.Set("SliderRadio", "0.5"));
        Assert.Equal(0.65f, Commands.Find("CirculoVerde").transform.localScale.x, 3);
        Assert.Equal(0.65f, Commands.Find("CirculoPunteado").transform.localScale.y, 3);
        Assert.Equal("Círculo punteado 7", Get<Image>("CirculoPunteado").overrideSprite.name);
        Assert.Equal(new Vector3(1.625f, 0, 0), Commands.Find("BotonRojo").transform.localPosition);
        Assert.True(Commands.Set("SliderRadio", "0"));
        Assert.Equal("Círculo punteado 13", Get<Image>("CirculoPunteado").overrideSprite.name);
    }

    [Fact]
    public void ER2c_PresetAnglesTurnTheCirclesAndMoveFractionsAndNames()
    {
        OpenCirculo();
        Click("BtnFracciones");
        Click("BtnNombres");
        Click("BtnAngulo0");
        // The eight anchor positions are read after turning to 0°. They serve as the reference for
        // every later angle.
        var anclas = Enumerable.Range(0, 8).Select(i => Commands.Find("Fraccion" + i).transform.localPosition).ToArray();
        // Fraction 0 follows the circles to the anchor at their angle (the anchors are 45° apart).
        foreach (var (angulo, nombre) in new[] { (45, 2), (90, 3), (225, 4), (0, 1) })
        {
            Click("BtnAngulo" + angulo);
            Assert.Equal(angulo, Angulo("CirculoVerde"), 1);
            Assert.Equal(angulo, Angulo("CirculoPunteado"), 1);
            // angulo / 45 is the anchor index, so 225° expects Fraccion0 at anchor 5's position.
            Assert.Equal(anclas[angulo / 45], Commands.Find("Fraccion0").transform.localPosition);
            // Exactly one angle name is shown at a time: the one paired with the chosen angle.
            Assert.Equal(new[] { nombre }, Enumerable.Range(1, 4).Where(i => Shown("NombreAngulo" + i)));
        }
        NoFaults();
    }

    [Fact]
    public void ER2d_PanelsShowAndHideWithTheirLabel()
    {
        OpenCirculo();
        // Fractions start hidden. Each press toggles them and flips the button label between
        // Ocultar and Mostrar.
        Assert.False(Shown("Fraccion0"));
        Click("BtnFracciones");
        Assert.True(Shown("Fraccion0"));
        Assert.Equal("Ocultar fracciones", Get<Text>("TxtBtnFracciones").text);
        Click("BtnFracciones");
        Assert.False(Shown("Fraccion0"));
        Assert.Equal("Mostrar fracciones", Get<Text>("TxtBtnFracciones").text);
    }

    [Fact]
    public void ER2e_SistematizacionPlaysStepsAndGoesBackToTheMenu()
    {
        Open("EVRARIA_RTA2_MainMenu");
        Click("BtnSistematizacion", 1f);
        var anim = Get<Animator>("Sistematizacion");
        // The animator stays paused at speed 0 until BtnIniciar starts its first state.
        Assert.Equal(0f, anim.speed);
        Click("BtnIniciar");
        Assert.Equal("IniciarAnimacion", anim.currentState);

        Click("BtnPlay", 0.5f);
        float jugado = anim.GetCurrentAnimatorStateInfo(0).normalizedTime;
        // Half a second of play reaches 0.5 to 0.7 of the animation. The measured value is the
        // reference for the steps below.
        Assert.InRange(jugado, 0.5f, 0.7f);
        Click("BtnPausa", 1f);
        Assert.Equal(0f, anim.speed);
        // While paused, each Anterior or Siguiente step moves 0.016 of normalized time in the
        // Animacion state. One step back and two forward therefore end 0.016 past the paused
        // point.
        Click("BtnAnterior");
        Assert.Equal("Animacion", anim.currentState);
        Assert.Equal(jugado - 0.016f, anim.GetCurrentAnimatorStateInfo(0).normalizedTime, 3);
        Click("BtnSiguiente");
        Click("BtnSiguiente");
        Assert.Equal(jugado + 0.016f, anim.GetCurrentAnimatorStateInfo(0).normalizedTime, 3);

        Click("BtnMenu", 1f);
        Assert.Equal(new[] { "EVRARIA_RTA2_MainMenu" }, Host.LoadedScenes);
        NoFaults();
    }

    [Fact]
    public void ER2f_SistematizacionStepForwardAtTheEndGoesToTheEndState()
    {
        Open("EVRARIA_RTA2_MainMenu");
        Click("BtnSistematizacion", 1f);
        Click("BtnIniciar");
        // After 1.2 s of play and a pause, one step forward moves the animator to New State and
        // sets its speed back to 1.
        Click("BtnPlay", 1.2f);
        Click("BtnPausa");
        Click("BtnSiguiente");
        var anim = Get<Animator>("Sistematizacion");
        Assert.Equal(("New State", 1f), (anim.currentState, anim.speed));
    }
}
