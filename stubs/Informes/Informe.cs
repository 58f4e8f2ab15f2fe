// Stand-in for the report renderer: renders a titled table of rows as CSV text (UTF-8, ';' separated).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Informes;

public class Informe
{
    public Informe(string titulo, params string[] columnas)
    {
        Titulo = titulo;
        Columnas = columnas;
    }

    public string Titulo { get; set; }
    public string[] Columnas { get; }
    public IList<object[]> Filas { get; } = new List<object[]>();

    public void Fila(params object[] valores) => Filas.Add(valores);

    public byte[] Render()
    {
        var texto = new StringBuilder(Campo(Titulo)).Append('\n');
        foreach (object[] fila in Filas.Prepend(Columnas))
            texto.Append(string.Join(";", fila.Select(Campo))).Append('\n');
        return Encoding.UTF8.GetBytes(texto.ToString());
    }

    private static string Campo(object valor)
    {
        string texto = valor is decimal d ? d.ToString("0.00", CultureInfo.InvariantCulture) : Convert.ToString(valor, CultureInfo.InvariantCulture) ?? "";
        return texto.IndexOfAny(new[] { ';', '"', '\n' }) >= 0 ? "\"" + texto.Replace("\"", "\"\"") + "\"" : texto;
    }
}
