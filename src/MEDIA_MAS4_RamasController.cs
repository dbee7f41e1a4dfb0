using UnityEngine;

//este codigo controla las ramificaciones del arbol logico, se encarga de el como se comportan a la hora de 
//spawnear tanto ramas para ramificar un solo nodo como para ramificar 2 nodos

public class MEDIA_MAS4_RamasController : MonoBehaviour
{
    static MEDIA_MAS4_Ramas ramasClass;
    public static Transform parentObjetos;
   
    /// <summary>
    /// Always returns two slots. One branch fills only slot 0, and any count other than 1 or 2
    /// returns both empty. profundidad is the parent's depth.
    /// </summary>
    public static GameObject[] SpawnRamas(int cantidadDeRamasASpawnear, Vector3 posDesdeDondeNace, int profundidad, Transform transPadre)
    {
        parentObjetos = GameObject.Find("parent_objetos").transform;
        GameObject[] ramasSpawneadas = new GameObject[2];
        //elegir desde ramasClass cual de las ramificaciones se usará
        int posRamaAUsar;
        // Count and depth map to prefabs 1/1 to 0, 2/1 to 1, 1/2 to 2, 2/2 to 3 and 1/3 to 4. Any
        // other pair falls back to prefab 0 and logs an error.
        if (cantidadDeRamasASpawnear == 1 && profundidad == 1)
        {
            posRamaAUsar = 0;
        }
        else if (cantidadDeRamasASpawnear == 2 && profundidad == 1)
        {
            posRamaAUsar = 1;
        }
        else if (cantidadDeRamasASpawnear == 1 && profundidad == 2)
        {
            posRamaAUsar = 2;
        }
        else if (cantidadDeRamasASpawnear == 2 && profundidad == 2)
        {
            posRamaAUsar = 3;
        }
        else if (cantidadDeRamasASpawnear == 1 && profundidad == 3)
        {
            posRamaAUsar = 4;
        }
        else
        {
            posRamaAUsar = 0;
            Debug.LogError("error al asignar rama");
        }
        ramasClass = GameObject.Find("MEDIA_MAS4_Obj_GameManager").GetComponent<MEDIA_MAS4_Ramas>();
        //a continuacion se instanciarán las ramas
        
        if (cantidadDeRamasASpawnear == 1)
        {
            //spawnear la rama en la posicion en el medio del x
            ramasSpawneadas[0] = Instantiate(ramasClass.ramas[posRamaAUsar], new Vector3(((posDesdeDondeNace.x + transPadre.position.x) / 2), (posDesdeDondeNace.y),(posDesdeDondeNace.z)), Quaternion.identity);
            ramasSpawneadas[0].transform.parent = parentObjetos;
        }
        else if (cantidadDeRamasASpawnear == 2)
        {
            //spawnear en el medio les posicion del nodo padre con un ligero desfase, en caso de multiples ramas en el mismo 
            //rencuadre
            GameObject gameO = Instantiate(ramasClass.ramas[posRamaAUsar], new Vector3(((posDesdeDondeNace.x + transPadre.position.x) / 2), ((posDesdeDondeNace.y + transPadre.position.y) / 2),(1)), ramasClass.ramas[posRamaAUsar].transform.rotation);
            ramasSpawneadas[0] = gameO;
            ramasSpawneadas[0].transform.parent = parentObjetos;
            // The second branch uses the same x. Its y is the midpoint raised by 0.1 and then
            // lowered by the vertical gap. With the parent at y 0 and the upper child at y 1, the
            // first branch sits at 0.5 and this one at (1 + 0.2) / 2 - 1 = -0.4.
            ramasSpawneadas[1] = Instantiate(ramasClass.ramas[posRamaAUsar], new Vector3(((posDesdeDondeNace.x + transPadre.position.x) / 2), ((posDesdeDondeNace.y + transPadre.position.y+0.2f) / 2)-(Mathf.Abs(posDesdeDondeNace.y-transPadre.position.y)),(1)), ramasClass.ramas[posRamaAUsar].transform.rotation);
            ramasSpawneadas[1].transform.parent = parentObjetos;

            //Cambiar la rotacion de la rama:
            float zaxis = gameO.transform.eulerAngles.z;
            // Rotating by 2 * (360 - z) leaves the angle at 720 - z, which is -z, so only the
            // first branch is mirrored. For example 30 degrees becomes 330.
            float reverserotation = 360 - zaxis;
            print(zaxis);
            gameO.transform.Rotate((new Vector3(0, 0, 2 * reverserotation)), Space.World);
        }
        return ramasSpawneadas;
    }
}
