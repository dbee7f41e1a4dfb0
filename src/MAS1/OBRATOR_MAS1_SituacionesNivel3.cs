/*
 * Repeats the Nivel2 fields and adds two more integers. It is a separate class, not a subclass, so
 * code can't handle Nivel2 and Nivel3 objects through one shared type.
 */
namespace MAS1
{
    class OBRATOR_MAS1_SituacionesNivel3
    {
        public int sitNumero;
        public int numeroReferente;
        public Frutas frutas;
        public enum Frutas
        {
            platanos,
            manzanas,
            frutillas,
        }

        public int cantidadDeGrupos;
        public int cantidadDeElementosSueltos;
        public int alternativaRespuesta11;
        public int alternativaRespuesta12;
        public int alternativaRespuesta21;
        public int alternativaRespuesta22;
        /// <summary>
        /// Defaults to false, which makes alternative one count as incorrect unless other code sets
        /// the flag.
        /// </summary>
        public bool alternativaCorrectaEsLaUno;
        public int intervaloRespuesta2Correcta11;
        public int intervaloRespuesta2Correcta12;
    }
}
