/*
 * Holds the data for one situation as public fields with no logic, so every field keeps its
 * default value (0, false or the first enum value) until other code sets it.
 */
namespace MAS1
{
    class OBRATOR_MAS1_SituacionesNivel1
    {
        public int sitNumero;
        public int numeroReferente;
        public Frutas frutas;
        /// <summary>
        /// Enum values count from zero in the order declared, so platanos is 0 and frutillas is 2.
        /// </summary>
        public enum Frutas
        {
            platanos,
            manzanas,
            frutillas,
        }
        public int cantidadDeGruposDeDiez;
        public int cantidadDeElementosSueltos;
        public int alternativaRespuesta;
        public bool respuestaCorrectaMasDeAlternativaRespuesta;
    }
}
