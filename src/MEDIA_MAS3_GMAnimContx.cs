using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Context intro: steps states "0" onward and loads the level after the last one.
/// </summary>
public class MEDIA_MAS3_GMAnimContx : MonoBehaviour
{
    private ChangeScene Scene;
    public GameObject G_LoadCanvas;
    public Animator An_Contexto;//COMPONENTE ANIMATOR DE ESTE MOMENTO
    public int I_ActAnim;//EN QUE ANIMACION ESTAMOS
    public int I_MaxAnim;//MAXIMA ANIMACION, QUE ESO ME DIGA CUANDO TENGO QUE AVANZAR DE ESCENA

    void Start()
    {
        Scene = GetComponent<ChangeScene>();
        StartCoroutine(LoadCanvas());
    }

    IEnumerator LoadCanvas()
    {
        G_LoadCanvas.SetActive(true);
        yield return new WaitForSeconds(2);
        G_LoadCanvas.SetActive(false);
    }

    public void GoLevel()//TE REDIRIGE HACIA EL NIVEL
    {
        Scene.changeSceneString("MEDIA_MAS3_Level");
    }

    public void GoMenu()//TE REDIRIGE HACIA EL MENU
    {
        Scene.changeSceneString("MEDIA_MAS3_Menu");
    }

    public void NextAnim()
    {
        // Loading starts at I_MaxAnim, but the index still advances and the next state is played.
        if (I_MaxAnim == I_ActAnim)
        {
            GoLevel();
        }
        I_ActAnim++;
        PlayAnim();
    }

    public void PrevAnim()
    {
        if (I_ActAnim > 0)
        {
            I_ActAnim--;
            PlayAnim();
        }
        else
        {
            // At 0 the first state is replayed.
            PlayAnim();
        }
    }

    //Pausa y Play, generalmente no se usan, quedan para posible uso futuro si es que se necesita
    public void Pause()
    {
        An_Contexto.enabled = false;
    }
    public void Play()
    {
        An_Contexto.enabled = true;
    }
    private void PlayAnim()
    {
        An_Contexto.Play(I_ActAnim.ToString());//Reproduce el estado de la animación que se le indica con la actual
        Play();//Se asegura de que la animación se esté reproduciendo
    }
}
