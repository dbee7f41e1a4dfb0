using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Steps an Animator through states named "0" to I_MaxAnim plus one.
/// </summary>
public class MEDIA_MAS3_Concluyamos : MonoBehaviour
{
    public Button btn_adelantar;//Para saber cuando se tiene que dehabilitar e la última animación
    public int I_MaxAnim;//Maxima Animacion,esto lo hace segun las animaciones disponibles
    public int I_ActAnim;//En que animación estamos
    public Animator An_Contexto;//Componente animator de este momento
    
    public void ResetAnimacion() {
        I_ActAnim = 0;//La animación actual es nuevamente la animación inicial
        PlayAnim();//Carga la nueva animación
        btn_adelantar.interactable = true;//Habilita el botón de adelantar (En caso de que se haya deshabilitado)
    }
    public void NextAnim() {//Pasa a la siguiente animación
        // The check allows I_ActAnim to reach I_MaxAnim + 1; the forward button is disabled on
        // that final step.
        if (I_ActAnim <= I_MaxAnim)//Si la actual todavía no excede la ultima animación
        {
            if (I_ActAnim == I_MaxAnim)
            { 
                btn_adelantar.interactable = false;//Si la animación actual es la última, deshabilito el botón de adelante
            }
            I_ActAnim++;//Avanza a la siguiente animación
            PlayAnim();//La carga
        }
        
    }


    public void PrevAnim()//Mismo pero en reversa
    {
        // At 0 the current state is replayed rather than going below zero.
        if (I_ActAnim > 0)//Si la actual todavía es mayor a 0, entonces hace lo mismo pero en reversa
        {    
            I_ActAnim--;//Va a la animación Anterior
            PlayAnim();
        }else{
            PlayAnim();
        }
        btn_adelantar.interactable = true;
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
        // State names must be the index as a string, e.g. "3".
        An_Contexto.Play(I_ActAnim.ToString());//Reproduce el estado de la animación que se le indica con la actual
        Play();//Se asegura de que la animación se esté reproduciendo
        
    }

    

}
