// Stand-in for the Social Security FIE file format: the company header, one contribution-base line per worker and a total, as text.
using System;
using System.Globalization;
using System.Text;

namespace Ficheros.Cotizacion;

public class DocumentoFIE
{
    private readonly StringBuilder lineas = new StringBuilder();
    private int numero;
    private decimal total;

    public DocumentoFIE(string nifCif, string nombre, DateTime periodo)
    {
        lineas.AppendFormat("FIE;{0};{1};{2:yyyyMM}\n", nifCif, nombre, periodo);
    }

    public void Trabajador(string ccc, string naf, string nif, string nombre, decimal baseCotizacion)
    {
        lineas.AppendFormat(CultureInfo.InvariantCulture, "TRA;{0};{1};{2};{3};{4:0.00}\n", ccc, naf, nif, nombre, baseCotizacion);
        numero++;
        total += baseCotizacion;
    }

    public byte[] Render() => Encoding.UTF8.GetBytes(lineas + string.Format(CultureInfo.InvariantCulture, "TOT;{0};{1:0.00}\n", numero, total));
}
