/*
 * Plays the MEDIA_MAS2 balance activity from its game scene, answering inequality rounds and
 * working the pans. Start opens the scene and runs past the fade. Parte1 and Parte2 read the
 * manager's expected answers (respuesta, rCombo, rImputs), so they answer right or flip exactly
 * one item whatever case was drawn. The tests check how a round is built, both parts of an answer,
 * the stars, how pan operations move the arm, the pan's equation text, the five-round end panel
 * and the help toggle. Gm is looked up on every use, so after Host.Reset and a new Start it points
 * at the new scene's manager.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// MEDIA_MAS2, inequalities on a balance, played from its scene as the start builds it.
public class MEDIA_MAS2Tests : ActivityFixture
{
    static MEDIA_MAS2_Manager Gm => Object.FindObjectOfType<MEDIA_MAS2_Manager>();
    static MEDIA_MAS2_Balanza Balanza => Gm.Balanza.GetComponent<MEDIA_MAS2_Balanza>();
    static MEDIA_MAS2_Sostenedor Plato(string lado) => Get<MEDIA_MAS2_Sostenedor>(lado);
    /// <summary>
    /// Maps eulerAngles.z from 0..360 onto -180..180, e.g. 345 gives (345 + 180) % 360 - 180 = -15.
    /// </summary>
    static float Brazo => (Get<Transform>("Brazo").eulerAngles.z + 180) % 360 - 180;

    // The blocks each case puts on the left and right pans.
    static readonly (int, int)[] Bloques = { (3, 6), (4, 5), (1, 9), (7, 4), (11, 4), (4, 12), (6, 7), (9, 3), (3, 2), (3, 2) };

    // The scene opens and the first round starts once the fade has covered the screen.
    static MEDIA_MAS2_Manager Start()
    {
        Open("MEDIA_MAS2_Juego");
        Host.Run(3f);
        return Gm;
    }

    // Marks the case's right options (with the first one's mark flipped for a wrong answer) and answers.
    static void Parte1(bool right, float seconds = 2.6f)
    {
        string respuesta = Gm.respuesta;
        for (int i = 0; i < 4; i++)
            if ((respuesta[2 * i] == 'X') != (!right && i == 0)) Click("Opcion" + (i + 1));
        Click("BtnResponder1", seconds);
    }

    // Chooses each shown row's operation and types its value (the first operation wrong when asked).
    static void Parte2(bool right)
    {
        for (int i = 0; i < 4; i++)
        {
            if (!Shown("Fila" + (i + 1))) continue;
            // Operations are indices 0 to 3, and a wrong first row takes the next one, wrapping 3
            // to 0.
            Assert.True(Commands.Set("Operacion" + (i + 1), (right || i > 0 ? Gm.rCombo[i] : (Gm.rCombo[i] + 1) % 4).ToString()));
            // One frame lets the operation change set the value field's state before typing, since
            // some operations disable the field (see MM2b).
            Host.Step();
            Assert.True(Commands.Type("Valor" + (i + 1), Gm.rImputs[i]));
        }
        Click("BtnResponder2", 2.6f);
    }

    // The manager logs a lost star as an error; nothing else may fail.
    static void OnlyLostStarsLogged() => NoFaults(m => m == "Error: Estrella No Conseguida");

    static void Estrella(int i, string sprite) => Assert.Equal(sprite, Get<Image>("Estrella" + i).overrideSprite.name);

    [Fact]
    public void MM2a_RoundStartsAndPart1IsAnswered()
    {
        var gm = Start();
        int caso = gm.casos[0];
        // A game draws five different cases out of the ten.
        Assert.Equal(5, gm.casos.Distinct().Count());
        Assert.Equal(Bloques[caso], (Plato("izquierda").cantidadDeBloques, Plato("derecha").cantidadDeBloques));
        Assert.Same(gm.inecuaciones[caso], Get<Image>("Inecuacion").sprite);
        Assert.Equal(gm.ineValues[caso], Balanza.valueToEvaluate);
        Assert.False(Shown("Pregunta2"));

        Click("Opcion2");
        Assert.Equal("Marcada", Get<Image>("Opcion2").sprite.name);
        Click("Opcion2");
        // Only 0.5 s passes, so the confetti is still up and the options refuse clicks.
        Parte1(true, 0.5f);
        Assert.True(Shown("Confeti"));
        Assert.False(Commands.Click("Opcion1"));
        // 5.5 s later part 2 opens with the same inequality.
        Host.Run(5.5f);
        Assert.False(Shown("Confeti"));
        Assert.True(Shown("Pregunta2"));
        Assert.Same(gm.inecuaciones[caso], Get<Image>("Inecuacion2").sprite);
        Estrella(1, "Estrella");

        // A fresh scene gives a clean first round for the wrong path.
        Host.Reset();
        Start();
        Parte1(false);
        Estrella(1, "Estrella no conseguida");
        Assert.False(Shown("Pregunta2"));
        Assert.Equal((0, 1), (Gm.buenas, Gm.malas));
        // A wrong part 1 skips part 2; Continuar starts round 1 with the next case's blocks and
        // clears the option marks.
        Click("BtnContinuar", 3.2f);
        Assert.Equal(1, Gm.juego);
        Assert.Equal(Bloques[Gm.casos[1]], (Plato("izquierda").cantidadDeBloques, Plato("derecha").cantidadDeBloques));
        Assert.Equal("Sin marcar", Get<Image>("Opcion1").sprite.name);
        OnlyLostStarsLogged();
    }

    [Fact]
    public void MM2b_Part2OperationsAndValues()
    {
        var gm = Start();
        Parte1(true, 6f);
        Assert.True(Commands.Type("Valor1", "3"));
        // Operation 2, "Reducir términos semejantes", empties and disables the value field;
        // operation 1 enables it again.
        Assert.True(Commands.Set("Operacion1", "2"));
        Host.Step();
        Assert.Contains("dropdown Operacion1: Reducir términos semejantes", Commands.Screen());
        Assert.Equal("", Get<TMPro.TMP_InputField>("Valor1").text);
        Assert.False(Get<TMPro.TMP_InputField>("Valor1").interactable);
        Assert.True(Commands.Set("Operacion1", "1"));
        Host.Step();
        Assert.True(Get<TMPro.TMP_InputField>("Valor1").interactable);

        Parte2(false);
        Estrella(1, "Estrella no conseguida");
        // The row with the wrong operation is marked Incorrecta and the star is lost.
        Assert.Equal("Incorrecta", Get<Image>("Marca1").overrideSprite.name);
        Click("BtnContinuar2", 3.2f);
        Assert.False(Shown("Pregunta2"));

        // The second round is answered right in both parts and earns star 2.
        Parte1(true, 6f);
        Parte2(true);
        Estrella(2, "Estrella conseguida");
        Assert.Equal("Correcta", Get<Image>("Marca1").overrideSprite.name);
        Assert.Equal((1, 1), (gm.buenas, gm.malas));
        Assert.True(Shown("BtnContinuar2"));
        OnlyLostStarsLogged();
    }

    [Fact]
    public void MM2c_PanOperationsMoveTheBalance()
    {
        Start();
        var izq = Plato("izquierda");
        float x = Balanza.valueToEvaluate;
        void Sigue(int bloques, float valor, float brazo)
        {
            // After 1 s, checks the left block count, the left pan's value to 3 decimals and the
            // arm angle to whole degrees.
            Host.Run(1f);
            Assert.Equal(bloques, izq.cantidadDeBloques);
            Assert.Equal(valor, Balanza.valueIzq, 3);
            Assert.Equal(brazo, Brazo, 0);
        }
        float der = Balanza.valueDer, inicial = Balanza.valueIzq;
        // The arm tips to 15 when the left pan outweighs the right, to -15 when it is lighter, and
        // stays at 0 when they balance.
        float hacia(float v) => v > der ? 15 : v < der ? -15 : 0;

        Click("BtnVaciarIzq");
        Sigue(0, 0, hacia(0));
        Assert.True(Commands.Drag("CreadorX/BloqueX(Clone)", "izquierda"));
        Sigue(1, x, hacia(x));
        // Dragging a block out of the creator leaves a new one in its place.
        Assert.True(Shown("CreadorX/BloqueX(Clone)"));
        Click("BtnDuplicarIzq");
        Sigue(2, 2 * x, hacia(2 * x));
        Click("BtnTriplicarIzq");
        Sigue(6, 6 * x, hacia(6 * x));
        Click("BtnDividir2Izq");
        // Division acts on the blocks' total and not on the previous result: 6x/2 gives 3x, then
        // 6x/3 gives 2x, while the block count stays 6.
        Sigue(6, 3 * x, hacia(3 * x));
        Click("BtnDividir3Izq");
        Sigue(6, 2 * x, hacia(2 * x));
        Click("BtnResetearIzq");
        Sigue(6, 6 * x, hacia(6 * x));
        // Dragging a block onto the arm takes it off the pan, leaving five filled slots with the
        // sixth free.
        Assert.True(Commands.Drag("Balanza/izquierda/BloqueX(Clone)", "Brazo"));
        Sigue(5, 5 * x, hacia(5 * x));
        Assert.Equal(new[] { true, true, true, true, true, false }, izq.espaciosCheck.Take(6));

        Click("BtnVaciarDer");
        Click("BtnVaciarIzq");
        // With both pans empty the arm is level.
        Sigue(0, 0, 0);
        Click("BtnRestaurar");
        // Restaurar puts back the case's own starting blocks and value.
        Sigue(Bloques[Gm.casos[0]].Item1, inicial, hacia(inicial));
        NoFaults();
    }

    [Fact]
    public void MM2f_PanEquationNamesItsBlocks()
    {
        Start();
        var izq = Plato("izquierda");
        Click("BtnVaciarIzq");
        Assert.True(Commands.Drag("Creador1/Bloque1(Clone)", "izquierda"));
        Assert.True(Commands.Drag("CreadorX/BloqueX(Clone)", "izquierda"));
        Host.Run(1f);
        // The pan's equation lists each block as a term followed by " +".
        Assert.Equal(" 1 + x +", izq.ecuacionLocal);
        Click("BtnDividir2Izq");
        // Dividing by 2 divides every term.
        Assert.Equal(" 1/2 + x/2 +", izq.ecuacionLocal);
        NoFaults();
    }

    [Fact]
    public void MM2d_FiveRoundsEndOnTheWonPanel()
    {
        var gm = Start();
        // Each value sets one round: 0 fails part 1, 1 passes part 1 but fails part 2, and 2
        // passes both.
        foreach (int ronda in new[] { 2, 2, 1, 0, 2 })
        {
            Parte1(ronda > 0, ronda > 0 ? 6f : 2.6f);
            if (ronda > 0) Parte2(ronda == 2);
            Click(ronda > 0 ? "BtnContinuar2" : "BtnContinuar", 3.2f);
        }
        // Three right rounds out of five end on the won panel.
        Assert.Equal((3, 2, 5), (gm.buenas, gm.malas, gm.juego));
        Assert.True(Shown("PanelGanaste"));
        Assert.False(Shown("PanelPerdiste"));
        OnlyLostStarsLogged();
    }

    [Fact]
    public void MM2e_HelpMessageToggles()
    {
        Start();
        Click("BtnAyuda");
        Assert.True(Shown("Ayuda"));
        Click("BtnAyuda");
        Assert.False(Shown("Ayuda"));
    }
}
