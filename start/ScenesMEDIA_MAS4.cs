using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>
/// MEDIA_MAS4, tree diagrams: level 1 where the tree grows from its root node, and its part 2
/// where a path box is chosen.
/// </summary>
public static partial class Scenes
{
    static void MEDIA_MAS4(int clips)
    {
        Host.AddScene("MEDIA_MAS4_Nivel1", () => MEDIA_MAS4_Nivel1(clips));
        Host.AddScene("MEDIA_MAS4_Nivel1_parte2", MEDIA_MAS4_Nivel1_parte2);
    }

    // The tree: its root, the node and branch prefabs the nodes copy, and the player's buttons.
    static void MEDIA_MAS4_Nivel1(int clips)
    {
        FirstScene("MEDIA_MAS4_Nivel1", clips);
        var parent = new GameObject("parent_objetos");
        var raiz = Child(parent, "NodoRaiz", typeof(SpriteRenderer), typeof(BoxCollider2D)).AddComponent<MEDIA_MAS4_Nodo>();
        raiz.transform.position = new Vector3(posicionesProfundidades.posicionesX[1], 0, 0);
        raiz.profundidad = 1;
        var molde = new GameObject("Nodo_paraUsarDeInstancia", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(MEDIA_MAS4_Nodo));
        molde.transform.position = new Vector3(-10, 0, 0);

        var gm = new GameObject("MEDIA_MAS4_Obj_GameManager");
        // The branch prefabs, as SpawnRamas picks them by count and depth.
        Host.Set(gm.AddComponent<MEDIA_MAS4_Ramas>(), "ramas", new[] { "Rama recta desde la raíz", "Rama inclinada desde la raíz",
            "Rama recta desde el nivel 2", "Rama inclinada desde el nivel 2", "Rama recta desde el nivel 3" }
            .Select((shows, i) => Host.Prefab(() => Dibujo(null, "Rama" + (i + 1), shows))).ToArray());
        var controller = gm.AddComponent<MEDIA_MAS4_GameController>();
        Host.Set(controller, "nodoRaiz", raiz);
        Boton(null, "BtnAgregarUnaRama", controller, "AgregarUnaRama");
        Boton(null, "BtnAgregarDosRamas", controller, "AgregarDosRamas");
        Boton(null, "BtnEliminar", controller, "EliminarRamas");
        Boton(null, "BtnParte2", new GameObject("SceneManager").AddComponent<ChangeScene>(), "changeSceneString", "MEDIA_MAS4_Nivel1_parte2");
    }

    // Part 2: the path boxes, each marked with its selected sprite when chosen.
    static void MEDIA_MAS4_Nivel1_parte2()
    {
        ActivityScene("MEDIA_MAS4_Nivel1_parte2");
        Host.Set(new GameObject("MEDIA_MAS4_Nivel1_parte2_GameController").AddComponent<MEDIA_MAS4_Nivel1_parte2_GameController>(),
            "spriteRecuadroNoSeleccionado", Imagen("Recuadro"));
        for (int i = 0; i < 4; i++)
        {
            var recuadro = new GameObject("Recuadro" + (i + 1), typeof(BoxCollider2D)).AddComponent<MEDIA_MAS4_RecuadroCamino>();
            recuadro.transform.position = new Vector3(-3 + 2 * i, 0, 0);
            recuadro.indexRecuadro = i;
            recuadro.spriteRecuadroSeleccionado = Imagen("Recuadro seleccionado");
            Dibujo(recuadro.gameObject, "Marco" + (i + 1), "Recuadro");
        }
        Boton(null, "BtnParte1", new GameObject("SceneManager").AddComponent<ChangeScene>(), "changeSceneString", "MEDIA_MAS4_Nivel1");
    }
}
