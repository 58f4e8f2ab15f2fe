// Stand-in for the bank's credit-transfer file format: the ordering account, one line per transfer and a total, as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Ficheros.Bancos;

public class FicheroTransferencias
{
    private readonly StringBuilder lineas = new StringBuilder();
    private int numero;

    public FicheroTransferencias(string ibanOrdenante, string nifOrdenante, string nombreOrdenante, DateTime fecha, string concepto)
    {
        lineas.AppendFormat("ORD;{0};{1};{2};{3:yyyyMMdd};{4}\n", ibanOrdenante, nifOrdenante, nombreOrdenante, fecha, concepto);
    }

    public decimal Total { get; private set; }

    public void Transferencia(string iban, string nif, string nombre, decimal importe)
    {
        lineas.AppendFormat(CultureInfo.InvariantCulture, "TRF;{0};{1};{2};{3:0.00}\n", iban, nif, nombre, importe);
        numero++;
        Total += importe;
    }

    public byte[] Render() => Encoding.UTF8.GetBytes(lineas + string.Format(CultureInfo.InvariantCulture, "TOT;{0};{1:0.00}\n", numero, Total));
}
