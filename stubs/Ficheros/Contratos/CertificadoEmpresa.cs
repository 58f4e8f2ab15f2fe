// Stand-in for the public employment service's company certificate for unemployment benefit (Certific@2): plain text, one "FIELD: value" line per field and one BASE line per month.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ficheros.Contratos;

public class CertificadoEmpresa
{
    public string NifCifEmpresa { get; set; }
    public string RazonSocial { get; set; }
    public string CuentaCotizacion { get; set; }
    public string NifTrabajador { get; set; }
    public string NAF { get; set; }
    public string NombreCompleto { get; set; }
    public int? CodigoContrato { get; set; }
    public decimal? CoeficienteParcialidad { get; set; }
    public int? GrupoCotizacion { get; set; }
    public DateTime FechaInicio { get; set; }
    public DateTime FechaCese { get; set; }
    public int DiasTrabajados { get; set; }
    public IList<(DateTime Mes, int Dias, decimal Base)> Bases { get; } = new List<(DateTime, int, decimal)>();
    public decimal TotalBases { get; set; }

    /// <summary>
    /// The public Certific@2 service takes the certificate as an XML file or through its online
    /// form, while this stub writes "FIELD: value" text lines, so its output is not a file that
    /// service accepts.
    /// </summary>
    public byte[] Render() => Campos.Render(new[]
        {
            ("CIF_EMPRESA", (object)NifCifEmpresa), ("RAZON_SOCIAL", RazonSocial), ("CCC", CuentaCotizacion), ("NIF_TRABAJADOR", NifTrabajador),
            ("NAF", NAF), ("NOMBRE", NombreCompleto), ("CODIGO_CONTRATO", CodigoContrato), ("COEFICIENTE_PARCIALIDAD", CoeficienteParcialidad),
            ("GRUPO_COTIZACION", GrupoCotizacion), ("FECHA_INICIO", FechaInicio), ("FECHA_CESE", FechaCese), ("DIAS_TRABAJADOS", DiasTrabajados)
        }
        .Concat(Bases.Select(x => ("BASE", (object)string.Join(" ", x.Mes.ToString("yyyy-MM"), x.Dias, Campos.Valor(x.Base)))))
        .Append(("TOTAL_BASES", TotalBases)).ToArray());
}
