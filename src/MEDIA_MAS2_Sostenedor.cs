/*
 * Holds blocks in a fixed set of slots on one side of a scale, using the parallel lists
 * espaciosCheck and elementos to track whether each slot is filled and which object sits there.
 * Blocks are added at lastElement, and order compacts the filled slots to the front. Ecua adds up
 * each block's mul times x (or 1) over denomina into result and builds the matching text in
 * ecuacionLocal. The Balanza object's MEDIA_MAS2_Balanza supplies x and is told to recount and
 * rebalance after changes, while the NoEcua variants skip the rebalance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MEDIA_MAS2_Sostenedor : MonoBehaviour
{
    public string lado = "ninguno";
    public List<GameObject> espacios = new List<GameObject>();
    public List<GameObject> elementos = new List<GameObject>();
    public List<bool> espaciosCheck = new List<bool>();
    public List<string> values = new List<string>();
    public string ecuacionLocal = "";
    public int maxiElements = 12;
    /// <summary>
    /// Tags the object "sostenedor" and gives every slot in espacios an empty entry in
    /// espaciosCheck, values and elementos, so all three lists share the same indexes.
    /// </summary>
    public void Awake(){
        tag = "sostenedor";

        foreach (GameObject g in espacios)
        {
            espaciosCheck.Add(false);
            values.Add("nada");
            elementos.Add(null);
        }

    }

    public Vector3 PosEquilibrio;
    public Vector3 PosActual;
    public float Yinicial;
    /// <summary>
    /// Index of the next free slot; the add methods write there and then advance it, and the
    /// ordering methods reset it to 0 before re-adding.
    /// </summary>
    public int lastElement;

    // Start is called before the first frame update
    void Start()
    {
        // Yinicial is the base height that subir and bajar offset from.
        PosEquilibrio = transform.position;
        PosActual = transform.position;
        Yinicial = transform.position.y;
    }

    /// <summary>
    /// Puts the block at slot lastElement and stores that slot in posInSostenedor. It then
    /// recomputes the equation and has the scale rebalance and recount. lastElement must be below
    /// the slot count.
    /// </summary>
    public void addElement(GameObject elemento){
        espaciosCheck[lastElement] = true;
        elemento.GetComponent<MEDIA_MAS2_DragSprite>().setPosition(espacios[lastElement].transform.position);
        elementos[lastElement] = elemento;
        elemento.GetComponent<MEDIA_MAS2_DragSprite>().posInSostenedor = lastElement;
        elemento.GetComponent<MEDIA_MAS2_DragSprite>().sigoEnBalanza = true;
        lastElement++;
        createEcuation();
        Balanza.GetComponent<MEDIA_MAS2_Balanza>().countBloques();
    }

    public void addElementNoEcua(GameObject elemento){
        espaciosCheck[lastElement] = true;
        elemento.GetComponent<MEDIA_MAS2_DragSprite>().setPosition(espacios[lastElement].transform.position);
        elementos[lastElement] = elemento;
        elemento.GetComponent<MEDIA_MAS2_DragSprite>().posInSostenedor = lastElement;
        elemento.GetComponent<MEDIA_MAS2_DragSprite>().sigoEnBalanza = true;
        lastElement++;
        Balanza.GetComponent<MEDIA_MAS2_Balanza>().countBloques();
    }

    /// <summary>
    /// Compacts the filled slots to the front in their old order: with flags F,T,F,T the two blocks
    /// are re-added into slots 0 and 1. The final createEcuation still updates the scale when no
    /// slot is filled and addElement never runs.
    /// </summary>
    public void order(){
        cantidadDeBloques = 0;
        List<GameObject> aux = new List<GameObject>();
        int index = 0;
        foreach (bool item in espaciosCheck)
        {
            if (item)
            {
                aux.Add(elementos[index]);
            }
            index = index+1;
        }
        // Clearing first is needed because re-adding writes from slot 0 over the old entries.
        cleanlists();
        lastElement = 0;
        foreach(GameObject g in aux){
             cantidadDeBloques++;
             addElement(g);
        }
        createEcuation();
    }

    /// <summary>
    /// Same compaction without any equation update, though countBloques still runs for each block.
    /// </summary>
    public void orderNoEcua(){
        cantidadDeBloques = 0;
        List<GameObject> aux = new List<GameObject>();
        int index = 0;
        foreach (bool item in espaciosCheck)
        {
            if (item)
            {
                aux.Add(elementos[index]);
            }
            index = index+1;
        }
        cleanlists();
        lastElement = 0;
        foreach(GameObject g in aux){
             cantidadDeBloques++;
             addElementNoEcua(g);
        }
    }

    public void reposcicionar(){
        StartCoroutine(doOrder(0.012f, true));
    }

    public void reposcicionarNoEcua(){
        StartCoroutine(doOrder(0.012f, false));
    }

     /// <summary>
     /// Waits the given seconds (0.012 from both reposcicionar methods) before compacting; ecua
     /// chooses between order and orderNoEcua.
     /// </summary>
     public IEnumerator doOrder(float time, bool ecua) { 
        yield return new WaitForSeconds(time);
        if (ecua)
        {
            order();
        }else
        {
            orderNoEcua();
        }
    }

    /// <summary>
    /// Marks every slot empty and drops its object reference without moving or releasing the
    /// object.
    /// </summary>
    public void cleanlists(){
        int index = 0;
        do
        {
            espaciosCheck[index] = false;
            values[index] = "nada";
            elementos[index] = null;
            index++;
        } while (index < espaciosCheck.Count());
    }

    public float valueToEvaluate;
    public float result;

    public void Ecua(){

        valueToEvaluate = Balanza.GetComponent<MEDIA_MAS2_Balanza>().valueToEvaluate;
       
        float resultado = 0;
        string ecuacionString = "";
        int index = 0;
        foreach (bool item in espaciosCheck)
        {
            if (item)
            {
                GameObject objectE = elementos[index];
                float mul = objectE.GetComponent<MEDIA_MAS2_DragSprite>().mul;
                float denomina = objectE.GetComponent<MEDIA_MAS2_DragSprite>().denomina;
                float resultParcial;
                float xValue = 1;

                string ecua = "";
                string render = " ";

                // A denominator of 2 gives "/2 ", and 1 gives a single space, so a block with mul
                // 3, denomina 2 and x renders " 3*x/2 ".
                if(denomina!= 1){
                    render = "/"+denomina.ToString()+" ";
                }

                string mulRender = "";
                if(mul!=1){
                    mulRender = mul.ToString() + "*";
                }

                if(objectE.GetComponent<MEDIA_MAS2_DragSprite>().hasX){
                    xValue = valueToEvaluate;
                    ecua = " " +mulRender + "x"+render;
                }else{
                     // Blocks without x render their value, the multiplier over the denominator;
                     // their value uses x = 1.
                     ecua = " "+mul.ToString()+render;
                }
                // Each term ends in "+", so the string keeps a trailing plus. With no filled slot
                // it stays empty and result is 0.
                ecuacionString = ecuacionString+ ecua + "+";

                // With x=4, mul 3 and denomina 2, this term adds 3*4/2 = 6.
                resultParcial = (mul *xValue)/denomina;
                resultado = resultado + resultParcial;
            }
             index++;
        }

        result = resultado;
        ecuacionLocal = ecuacionString;

    }

    public void createEcuationNOequilibrar(){
        Ecua();
    }

    /// <summary>
    /// Recomputes and then rebalances; createEcuationNOequilibrar only recomputes.
    /// </summary>
    public void createEcuation(){
        Ecua();
        Balanza.GetComponent<MEDIA_MAS2_Balanza>().equilibrar();
    }

    /// <summary>
    /// Block count checked by duplicar and triplicar; only order and orderNoEcua recount it.
    /// </summary>
    public int cantidadDeBloques;

    public GameObject Balanza;

    /// <summary>
    /// Appends one clone for each filled slot, and only while cantidadDeBloques is below 17.
    /// Iterating a copy of the flags keeps the slots filled during the loop from being cloned
    /// again. Clones are parented here and added without rebalancing.
    /// </summary>
    public void duplicar(){
        Debug.Log("Duplicar");
        if(cantidadDeBloques < 17){
        List<bool> listaCopia = new List<bool>(espaciosCheck);
        for(int i = 0; i< listaCopia.Count;i++){
            if (listaCopia[i] == true)
            {
                GameObject aux = Instantiate(elementos[i], transform);
                aux.GetComponent<MEDIA_MAS2_DragSprite>().enBalanza = false;
                addElementNoEcua(aux);
             }
        }
        }else{
            Debug.Log("Too mani blocks to multiplicate");
            return;
        }
    }

    /// <summary>
    /// Appends two clones for each filled block, and only while cantidadDeBloques is below 11.
    /// </summary>
    public void triplicar(){
        Debug.Log("Triplicar");
        if(cantidadDeBloques < 11){
        List<bool> listaCopia = new List<bool>(espaciosCheck);
        for(int i = 0; i< listaCopia.Count;i++){
            if (listaCopia[i] == true)
            {
                GameObject aux = Instantiate(elementos[i], transform);
                GameObject aux2 = Instantiate(elementos[i], transform);

                aux.GetComponent<MEDIA_MAS2_DragSprite>().enBalanza = false;
                aux2.GetComponent<MEDIA_MAS2_DragSprite>().enBalanza = false;

                 addElementNoEcua(aux);
                 addElementNoEcua(aux2);
             }
        }
        }else{
            Debug.Log("Too mani blocks to multiplicate");
            return;
        }
    }

    public void resetearMul(){
        int index = 0;
        foreach(bool item in espaciosCheck){
            if(item == true){
                GameObject ele = elementos[index];
                ele.GetComponent<MEDIA_MAS2_DragSprite>().mul = ele.GetComponent<MEDIA_MAS2_DragSprite>().mulOriginal;
            }
            index++;
        }
    }

    /// <summary>
    /// Sets the denominator to twice the original rather than the current value, so repeated calls
    /// give the same result; resetearDen restores it.
    /// </summary>
    public void dividir2(){
        int index = 0;
        foreach(bool item in espaciosCheck){
            if(item == true){
                GameObject ele = elementos[index];
                ele.GetComponent<MEDIA_MAS2_DragSprite>().denomina = ele.GetComponent<MEDIA_MAS2_DragSprite>().denominaOriginal*2;
            }
            index++;
        }
    }

    public void dividir3(){
        int index = 0;
        foreach(bool item in espaciosCheck){
            if(item == true){
                GameObject ele = elementos[index];
                ele.GetComponent<MEDIA_MAS2_DragSprite>().denomina = ele.GetComponent<MEDIA_MAS2_DragSprite>().denominaOriginal*3;
            }
            index++;
        }
    }


     /// <summary>
     /// Height is Yinicial plus value and does not build up: calling subir(2) twice leaves the
     /// holder 2 above its start.
     /// </summary>
     public void subir(float value){
        transform.position = new Vector3(transform.position.x,Yinicial + value,transform.position.z);
    }

     public void resetearDen(){
        int index = 0;
        foreach(bool item in espaciosCheck){
            if(item == true){
                GameObject ele = elementos[index];
                ele.GetComponent<MEDIA_MAS2_DragSprite>().denomina = ele.GetComponent<MEDIA_MAS2_DragSprite>().denominaOriginal;
            }
            index++;
        }
    }

     public void bajar(float value){
        transform.position = new Vector3(transform.position.x,Yinicial - value,transform.position.z);
    }

    public void getValueEcuation(){

    }

    /// <summary>
    /// Only "izquierda" and "derecha" write a value, and the lado parameter, not the field, decides
    /// which one.
    /// </summary>
    public void sendToBalanza(string lado, float resultado){
        switch(lado){
            case "izquierda":
            Balanza.GetComponent<MEDIA_MAS2_Balanza>().valueIzq = resultado;
            break;

            case "derecha":
            Balanza.GetComponent<MEDIA_MAS2_Balanza>().valueDer = resultado;
            break;
        }
    }

    /// <summary>
    /// Releases each held block through liberar and marks it off the scale. order then runs on the
    /// emptied lists, resetting lastElement to 0 and passing an empty equation with result 0 to the
    /// scale.
    /// </summary>
    public void Vaciar(){
        for(int i=0; i < espaciosCheck.Count; i++){
          if(espaciosCheck[i]==true){
            espaciosCheck[i] = false;
            elementos[i].GetComponent<MEDIA_MAS2_DragSprite>().enBalanza = false;
            elementos[i].GetComponent<MEDIA_MAS2_DragSprite>().liberar();
            elementos[i] = null;
          }
        }
        order();
    }


    // Update is called once per frame
    void Update()
    {
    }
}
