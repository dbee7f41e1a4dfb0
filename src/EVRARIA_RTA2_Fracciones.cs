/*
 * Places eight fraction objects on eight fixed points around a circle and rotates which object
 * sits on which point, based on the static angle EVRARIA_RTA2_BotonRojo.desfaseSegunRot. While
 * enabled it is subscribed to EVRARIA_RTA_RotarCirculo.Mostrar, so each rotation there re-runs
 * CambiarPosFracciones. It also runs once on enable to match the current angle. Each angle band
 * shifts the object-to-point assignment by a fixed number of points.
 */
using System.Collections.Generic;
using UnityEngine;

public class EVRARIA_RTA2_Fracciones : MonoBehaviour
{
    [SerializeField]
    private Transform[] transFracciones;

    /// <summary>
    /// Eight local positions going counterclockwise from the right: right, upper right, top, upper
    /// left, left, lower left, bottom, lower right.
    /// </summary>
    private List<PosFraccs> posicionesOriginalesFracciones = new List<PosFraccs>
    {
        new PosFraccs { x = 2.325f, y = 0.043f },
        new PosFraccs { x = 1.705f, y = 1.686f },
        new PosFraccs { x = 0f, y = 2.36f },
        new PosFraccs { x = -1.705f, y = 1.686f },
        new PosFraccs { x = -2.325f, y = 0.043f },
        new PosFraccs { x = -1.705f, y = -1.65f },
        new PosFraccs { x = 0f, y = -2.36f },
        new PosFraccs { x = 1.705f, y = -1.67f }
    };

    private void OnEnable()
    {
        EVRARIA_RTA_RotarCirculo.Mostrar += CambiarPosFracciones;
        // Runs at once so the objects match an angle that was set before this component was
        // enabled.
        CambiarPosFracciones();
    }

    private void OnDisable()
    {
        EVRARIA_RTA_RotarCirculo.Mostrar -= CambiarPosFracciones;
    }

    public void CambiarPosFracciones()
    {
        #region 0_45

        // From 0 to under 45, object i sits on point i.
        if (EVRARIA_RTA2_BotonRojo.desfaseSegunRot >= 0 && EVRARIA_RTA2_BotonRojo.desfaseSegunRot < 45)
        {
            for (int i = 0; i < transFracciones.Length; i++)
            {
                transFracciones[i].localPosition = new Vector3(posicionesOriginalesFracciones[i].x, posicionesOriginalesFracciones[i].y, 0);
            }

            return;
        }
        #endregion

        #region 45_90
        // Shift by one point: object i takes point i+1 and object 7 wraps to point 0, so object 0
        // moves from the right to the upper right.
        if (EVRARIA_RTA2_BotonRojo.desfaseSegunRot >= 45 && EVRARIA_RTA2_BotonRojo.desfaseSegunRot < 90)
        {
            transFracciones[7].localPosition = new Vector3(posicionesOriginalesFracciones[0].x, posicionesOriginalesFracciones[0].y, 0);

            for (int i = 0; i < 7; i++)
            {
                transFracciones[i].localPosition = new Vector3(posicionesOriginalesFracciones[i + 1].x, posicionesOriginalesFracciones[i + 1].y, 0);
            }

            return;
        }

        #endregion

        #region 90_200
        // Shift by two points: objects 0–5 take points 2–7, and objects 6 and 7 wrap to points 0
        // and 1.
        if (EVRARIA_RTA2_BotonRojo.desfaseSegunRot >= 90 && EVRARIA_RTA2_BotonRojo.desfaseSegunRot < 200)
        {
            for (int i = 0; i < 2; i++)
            {
                transFracciones[i + 6].localPosition = new Vector3(posicionesOriginalesFracciones[i].x, posicionesOriginalesFracciones[i].y, 0);
            }
            for (int i = 0; i < 6; i++)
            {
                transFracciones[i].localPosition = new Vector3(posicionesOriginalesFracciones[i + 2].x, posicionesOriginalesFracciones[i + 2].y, 0);
            }

            return;
        }
        #endregion

        #region 225_300

        // Shift by five points: object 0 takes point 5 and object 3 wraps to point 0. Angles from
        // 200 to under 225, from 300 up, or below 0 match no branch and leave every position as it
        // was.
        if (EVRARIA_RTA2_BotonRojo.desfaseSegunRot >= 225 && EVRARIA_RTA2_BotonRojo.desfaseSegunRot < 300)
        {
            // The two-argument Vector3 constructor sets z to 0, the same as the other branches.
            transFracciones[0].localPosition = new Vector3(posicionesOriginalesFracciones[5].x, posicionesOriginalesFracciones[5].y);
            transFracciones[1].localPosition = new Vector3(posicionesOriginalesFracciones[6].x, posicionesOriginalesFracciones[6].y);
            transFracciones[2].localPosition = new Vector3(posicionesOriginalesFracciones[7].x, posicionesOriginalesFracciones[7].y);
            transFracciones[3].localPosition = new Vector3(posicionesOriginalesFracciones[0].x, posicionesOriginalesFracciones[0].y);
            transFracciones[4].localPosition = new Vector3(posicionesOriginalesFracciones[1].x, posicionesOriginalesFracciones[1].y);
            transFracciones[5].localPosition = new Vector3(posicionesOriginalesFracciones[2].x, posicionesOriginalesFracciones[2].y);
            transFracciones[6].localPosition = new Vector3(posicionesOriginalesFracciones[3].x, posicionesOriginalesFracciones[3].y);
            transFracciones[7].localPosition = new Vector3(posicionesOriginalesFracciones[4].x, posicionesOriginalesFracciones[4].y);
        }
        #endregion
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
