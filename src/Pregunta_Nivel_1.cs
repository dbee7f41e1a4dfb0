public struct Pregunta_Nivel_1
{
    public byte escenarioActual;
    public string textoPregunta;
    public string textoAlternativaA;
    public string textoAlternativaB;
    public string textoAlternativaC;
    public string textoAlternativaD;
    /// <summary>
    /// Indexes the correct choice among alternatives A to D.
    /// </summary>
    public byte AlternativaCorrecta;
}
