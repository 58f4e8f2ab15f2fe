// Stand-in for the tax agency's formats (modelo 111, IRPF retention certificate): a text file with a header and numbered boxes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Ficheros.Tributos;

public class DeclaracionTributaria
{
    private readonly List<string> lineas = new List<string>();

    public DeclaracionTributaria(string titulo, params string[] cabecera)
    {
        lineas.Add(titulo);
        lineas.AddRange(cabecera);
        lineas.Add(new string('-', 72));
    }

    public void Casilla(string casilla, string concepto, object valor)
    {
        string texto = valor is decimal d ? d.ToString("0.00", CultureInfo.InvariantCulture) : Convert.ToString(valor, CultureInfo.InvariantCulture);
        lineas.Add(string.Format("[{0}] {1,-52}{2,15}", casilla, concepto, texto));
    }

    public byte[] Render() => Encoding.UTF8.GetBytes(string.Concat(lineas.Select(x => x + "\n")));
}
