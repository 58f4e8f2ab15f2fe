// Stand-in for the Social Security's affiliation movement file sent through the RED system (AFI: alta, baja, modificación, eliminación): plain text, one "FIELD: value" line per field.
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Ficheros.Afiliacion;

public class MovimientoAfiliacion
{
    public string Accion { get; set; }
    public string ClaveAutorizacion { get; set; }
    public string NombreAutorizado { get; set; }
    public string CuentaCotizacion { get; set; }
    public string NifCifEmpresa { get; set; }
    public string RazonSocial { get; set; }
    public string NAF { get; set; }
    public string NifTrabajador { get; set; }
    public string Nombre { get; set; }
    public string PrimerApellido { get; set; }
    public string SegundoApellido { get; set; }
    public DateTime? FechaNacimiento { get; set; }
    public string Sexo { get; set; }
    public int? Nacionalidad { get; set; }
    public DateTime? FechaReal { get; set; }
    public int? CodigoContrato { get; set; }
    public decimal? CoeficienteParcialidad { get; set; }
    public int? GrupoCotizacion { get; set; }
    public string CodigoCNO { get; set; }

    public byte[] Render()
    {
        var campos = new (string, object)[]
        {
            ("ACCION", Accion), ("CLAVE_AUTORIZACION", ClaveAutorizacion), ("NOMBRE_AUTORIZADO", NombreAutorizado), ("CCC", CuentaCotizacion),
            ("CIF_EMPRESA", NifCifEmpresa), ("RAZON_SOCIAL", RazonSocial), ("NAF", NAF), ("IPF", NifTrabajador), ("NOMBRE", Nombre),
            ("APELLIDO1", PrimerApellido), ("APELLIDO2", SegundoApellido), ("FECHA_NACIMIENTO", FechaNacimiento), ("SEXO", Sexo),
            ("NACIONALIDAD", Nacionalidad), ("FECHA_REAL", FechaReal), ("CODIGO_CONTRATO", CodigoContrato),
            ("COEFICIENTE_PARCIALIDAD", CoeficienteParcialidad), ("GRUPO_COTIZACION", GrupoCotizacion), ("CNO", CodigoCNO)
        };
        return Encoding.UTF8.GetBytes(string.Concat(campos.Select(x => x.Item1 + ": " + Valor(x.Item2) + "\n")));
    }

    private static string Valor(object valor) => valor switch
    {
        DateTime d => d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
        decimal m => m.ToString("0.00", CultureInfo.InvariantCulture),
        _ => Convert.ToString(valor, CultureInfo.InvariantCulture) ?? string.Empty
    };
}
