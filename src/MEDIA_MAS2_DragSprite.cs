using UnityEngine;

/// <summary>
/// A block of the balance, worth mul*x/denomina (x only when hasX). Dragged with the mouse onto a
/// pan it takes that pan's next slot; dragged off the balance it is removed; a block taken from its
/// creator that lands nowhere goes back.
/// </summary>
public class MEDIA_MAS2_DragSprite : MonoBehaviour
{
    public float mul = 1;
    public float mulOriginal = 1;
    public float denomina = 1;
    public float denominaOriginal = 1;
    public bool hasX;

    public int posInSostenedor;
    // enBalanza: over a pan (Sostenedor); sigoEnBalanza: in one of its slots.
    public bool enBalanza;
    public bool sigoEnBalanza;
    public GameObject Sostenedor;
    public GameObject Creator;

    public Camera MAS_Camera;
    public Vector3 Pinicial;

    void Start()
    {
        MAS_Camera = GameObject.Find("MAS_camera").GetComponent<Camera>();
    }

    public void OnMouseDown()
    {
        Pinicial = transform.position;
    }

    private void OnMouseDrag()
    {
        Vector3 mousePos = MAS_Camera.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(mousePos.x, mousePos.y, transform.position.z);
    }

    private void OnMouseUp()
    {
        if (sigoEnBalanza)
        {
            // It leaves its slot; the pan closes the gap and weighs again.
            MEDIA_MAS2_Sostenedor anterior = transform.parent.GetComponent<MEDIA_MAS2_Sostenedor>();
            anterior.espaciosCheck[posInSostenedor] = false;
            anterior.elementos[posInSostenedor] = null;
            sigoEnBalanza = false;
            anterior.reposcicionar();
        }

        if (enBalanza)
        {
            transform.SetParent(Sostenedor.transform);
            Sostenedor.GetComponent<MEDIA_MAS2_Sostenedor>().addElement(gameObject);
            if (Creator != null)
            {
                // Its creator makes the next block in its place.
                GameObject creador = Creator;
                Creator = null;
                creador.GetComponent<MEDIA_MAS2_CreadorDeBloques>().create();
            }
        }
        else if (Creator != null)
        {
            transform.position = Pinicial;
        }
        else
        {
            liberar();
        }
    }

    public void liberar()
    {
        Debug.Log("Liberar " + this.name + " de la balanza");
        Destroy(gameObject);
    }

    public void setPosition(Vector3 Position)
    {
        transform.position = Position;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "sostenedor")
        {
            Sostenedor = other.gameObject;
            enBalanza = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject == Sostenedor)
        {
            enBalanza = false;
        }
    }
}
