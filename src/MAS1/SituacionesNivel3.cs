/*
 * Holds one level-three situation as public fields without logic: the level-two shape plus two
 * interval numbers, with every field starting at 0, false or platanos.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;
using SitNivel = MAS1.SituacionesNivel1;

namespace MAS1 {
    class SituacionesNivel3 {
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
        public int intervaloRespuesta2Correcta11;// Intervalo de la respuesta correcta inferior de alternativa 1.
        public int intervaloRespuesta2Correcta12;
        /// <summary>
        /// Platanos is 0, manzanas 1 and frutillas 2, matching the other levels, so casting by
        /// value keeps the fruit.
        /// </summary>
        public enum Frutas {
            platanos,
            manzanas,
            frutillas,
        }
    }
}
