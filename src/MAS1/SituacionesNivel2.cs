/*
 * Holds one level-two situation as public fields without logic, adding four alternative numbers
 * and a flag; every field starts at 0, false or platanos.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;
using SitNivel = MAS1.SituacionesNivel1;
namespace MAS1 {
    class SituacionesNivel2 {
        public int sitNumero;
        public int numeroReferente;
        public Frutas frutas;
        public int cantidadDeGrupos;
        public int cantidadDeElementosSueltos;
        public int alternativaRespuesta11;
        public int alternativaRespuesta12;
        public int alternativaRespuesta21;
        public int alternativaRespuesta22;
		public bool alternativaCorrectaEsLaUno;
        /// <summary>
        /// The members are in the same order as in the other levels, so a cast between these enums
        /// keeps each fruit.
        /// </summary>
        public enum Frutas {
            platanos,
            manzanas,
            frutillas,
        }
    }
}
