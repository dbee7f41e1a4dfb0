/*
 * Plays the tree-diagram activity by clicking scene objects and checks the node tree after each
 * step. Selecting a node colours it green, and the branch buttons attach one or two child nodes to
 * the selected node. Deleting removes the branches grown from the selected node and leaves that
 * node in place. Nodos reads the live node components under parent_objetos, and the controller's
 * static nodosTotales list must agree with it after deletes. The second test moves to part two,
 * where only one path box can be chosen at a time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// MEDIA_MAS4, tree diagrams, played from level 1 as the start builds it.
public class MEDIA_MAS4Tests : ActivityFixture
{
    /// <summary>
    /// Looked up again on every read, so counts reflect nodes removed by the previous click rather
    /// than a cached array.
    /// </summary>
    static MEDIA_MAS4_Nodo[] Nodos => GameObject.Find("parent_objetos").GetComponentsInChildren<MEDIA_MAS4_Nodo>();

    /// <summary>
    /// A press and release at the origin selects the node; Host.Step runs one more update so the
    /// selection is in place before the next button click.
    /// </summary>
    static void Seleccionar(MEDIA_MAS4_Nodo nodo)
    {
        Host.MouseDown(nodo.gameObject, Vector3.zero);
        Host.MouseUp(nodo.gameObject, Vector3.zero);
        Host.Step();
    }

    [Fact]
    public void MM4a_BranchesAreAddedAndDeletedFromTheSelectedNode()
    {
        Open("MEDIA_MAS4_Nivel1");
        var raiz = Get<MEDIA_MAS4_Nodo>("NodoRaiz");
        Click("NodoRaiz");
        Assert.Equal(Color.green, raiz.GetComponent<SpriteRenderer>().color);
        Click("BtnAgregarDosRamas");
        // Index 0 is the upper child and index 1 the lower one: both sit at x 3.374, at y 1 and y
        // −1.
        var (arriba, abajo) = (raiz.nodosDelNodo[0], raiz.nodosDelNodo[1]);
        Assert.Equal(new Vector3(3.374f, 1, 0), arriba.transform.position);
        Assert.Equal(new Vector3(3.374f, -1, 0), abajo.transform.position);
        Assert.Equal(2, arriba.profundidad);
        var pantalla = Commands.Screen();
        Assert.Contains("Rama2(Clone) shows Rama inclinada desde la raíz at (2.73, 0.5)", pantalla);
        Assert.Contains("Rama2(Clone)#2 shows Rama inclinada desde la raíz at (2.73, -0.4)", pantalla);

        Seleccionar(arriba);
        Assert.Equal(Color.white, raiz.GetComponent<SpriteRenderer>().color);
        Click("BtnAgregarUnaRama");
        Seleccionar(abajo);
        Click("BtnAgregarUnaRama");
        var nieto = abajo.nodosDelNodo[0];
        Assert.Equal("Rama recta desde el nivel 2", nieto.ramaDelNodo.GetComponent<SpriteRenderer>().sprite.name);
        // Five nodes: the root, its two children, and one child under each of those.
        Assert.Equal(5, Nodos.Length);

        // Eliminar on arriba removes only its one child (5 → 4). arriba stays, with an empty child
        // list.
        Seleccionar(arriba);
        Click("BtnEliminar");
        Assert.Equal(4, Nodos.Length);
        Assert.Empty(arriba.nodosDelNodo);

        // From a node listed after the deleted one: its new branch grows from it.
        Seleccionar(nieto);
        Click("BtnAgregarUnaRama");
        var nuevo = Assert.Single(nieto.nodosDelNodo);
        // The new node sits at its parent's height, y −1, further along x.
        Assert.Equal(new Vector3(7.935f, -1, 0), nuevo.transform.position);
        // All five nodes have distinct identifiers, so the new node does not reuse the removed
        // node's identifier.
        Assert.Equal(5, MEDIA_MAS4_GameController.nodosTotales.Select(n => n.identificadorNodo).Distinct().Count());

        Seleccionar(raiz);
        Click("BtnEliminar");
        // Deleting at the root clears everything below it, in the scene and in the controller's
        // list alike.
        Assert.Equal(new[] { raiz }, Nodos);
        Assert.Equal(new[] { raiz }, MEDIA_MAS4_GameController.nodosTotales);
        NoFaults();
    }

    [Fact]
    public void MM4b_ChoosingAPathBoxSelectsOnlyIt()
    {
        Open("MEDIA_MAS4_Nivel1");
        // The one-second wait lets part two come up before any box is clicked.
        Click("BtnParte2", 1f);
        Click("Recuadro2");
        Click("Recuadro3");

        // The index is zero-based: clicking Recuadro3 stores 2. Only Marco3 shows the selected
        // sprite, and the earlier choice goes back to plain.
        Assert.Equal(2, MEDIA_MAS4_Nivel1_parte2_GameController.recuadroSeleccionado);
        Assert.Equal(new[] { "Recuadro", "Recuadro", "Recuadro seleccionado", "Recuadro" },
            Enumerable.Range(1, 4).Select(i => Get<SpriteRenderer>("Marco" + i).sprite.name));
        NoFaults();
    }
}
