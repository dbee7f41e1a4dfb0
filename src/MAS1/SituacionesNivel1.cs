/*
 * Holds one level-one situation as public fields with no logic, so a new instance starts at 0,
 * false and platanos.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;
using SitNivel = MAS1.SituacionesNivel1;
namespace MAS1 {
    class SituacionesNivel1 {
        public int sitNumero;
        public int numeroReferente;
        public Frutas frutas;
        public int cantidadDeGruposDeDiez;
        public int cantidadDeElementosSueltos;
        public int alternativaRespuesta;
        public bool respuestaCorrectaMasDeAlternativaRespuesta;
        /// <summary>
        /// This enum is nested here, so it is a separate type from the Frutas of the other levels.
        /// </summary>
        public enum Frutas {
            platanos,
            manzanas,
            frutillas,
        }
        
    }
}
