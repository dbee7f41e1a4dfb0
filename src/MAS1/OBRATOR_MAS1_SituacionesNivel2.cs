/*
 * Has the same fields as the Nivel1 class up to the fruit enum, but replaces its single
 * alternative and flag with four integer alternatives and one flag.
 */
namespace MAS1
{
    class OBRATOR_MAS1_SituacionesNivel2
    {
        public int sitNumero;
        public int numeroReferente;
        public Frutas frutas;
        /// <summary>
        /// This nested Frutas is a distinct type from the one in the Nivel1 class, so converting a
        /// value between the two needs an explicit cast.
        /// </summary>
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
        public bool alternativaCorrectaEsLaUno;
    }
}
