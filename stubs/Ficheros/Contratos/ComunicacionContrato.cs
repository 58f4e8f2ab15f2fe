// Stand-in for the public employment service's contract communication file (Contrat@: a contract or a fixed-discontinuous call-up or its end): plain text, one "FIELD: value" line per field.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Ficheros.Contratos;

public class ComunicacionContrato
{
    public string TipoComunicacion { get; set; }
    public bool? IncorporacionActividad { get; set; }
    public DateTime? FechaEfecto { get; set; }
    public string NumeroRegistro { get; set; }
    public string NifCifEmpresa { get; set; }
    public string RazonSocial { get; set; }
    public string CuentaCotizacion { get; set; }
    public string CentroTrabajo { get; set; }
    public string NifTrabajador { get; set; }
    public string NAF { get; set; }
    public string Nombre { get; set; }
    public string PrimerApellido { get; set; }
    public string SegundoApellido { get; set; }
    public DateTime? FechaNacimiento { get; set; }
    public string Sexo { get; set; }
    public int? Nacionalidad { get; set; }
    public string NivelFormativo { get; set; }
    public int? CodigoContrato { get; set; }
    public string DescripcionContrato { get; set; }
    public DateTime? FechaInicio { get; set; }
    public DateTime? FechaFin { get; set; }
    public bool TiempoParcial { get; set; }
    public decimal? CoeficienteParcialidad { get; set; }
    public decimal HorasSemanales { get; set; }
    public IList<decimal> HorasDia { get; set; } = new List<decimal>();
    public int? GrupoCotizacion { get; set; }
    public string Convenio { get; set; }
    public string Categoria { get; set; }
    public string CodigoCNO { get; set; }

    /// <summary>
    /// The public Contrat@ service takes a communication as an XML file or through its online form,
    /// while this stub writes these "FIELD: value" text lines instead, so its output is not a file
    /// that service accepts.
    /// </summary>
    public byte[] Render() => Campos.Render(
        ("TIPO_COMUNICACION", TipoComunicacion), ("INCORPORACION_ACTIVIDAD", IncorporacionActividad), ("FECHA_EFECTO", FechaEfecto),
        ("NUMERO_REGISTRO", NumeroRegistro), ("CIF_EMPRESA", NifCifEmpresa), ("RAZON_SOCIAL", RazonSocial), ("CCC", CuentaCotizacion),
        ("CENTRO_TRABAJO", CentroTrabajo), ("NIF_TRABAJADOR", NifTrabajador), ("NAF", NAF), ("NOMBRE", Nombre), ("APELLIDO1", PrimerApellido),
        ("APELLIDO2", SegundoApellido), ("FECHA_NACIMIENTO", FechaNacimiento), ("SEXO", Sexo), ("NACIONALIDAD", Nacionalidad),
        ("NIVEL_FORMATIVO", NivelFormativo), ("CODIGO_CONTRATO", CodigoContrato), ("DESCRIPCION_CONTRATO", DescripcionContrato),
        ("FECHA_INICIO", FechaInicio), ("FECHA_FIN", FechaFin), ("TIEMPO_PARCIAL", TiempoParcial), ("COEFICIENTE_PARCIALIDAD", CoeficienteParcialidad),
        ("HORAS_SEMANALES", HorasSemanales), ("HORAS_DIA_LMXJVSD", string.Join(" ", HorasDia.Select(x => Campos.Valor(x)))),
        ("GRUPO_COTIZACION", GrupoCotizacion), ("CONVENIO", Convenio), ("CATEGORIA", Categoria), ("CNO", CodigoCNO));
}

/// <summary>
/// The "FIELD: value" lines of the stand-ins: dates yyyy-MM-dd, amounts with two decimals, flags S/N.
/// </summary>
internal static class Campos
{
    public static string Valor(object valor) => valor switch
    {
        DateTime d => d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
        decimal m => m.ToString("0.00", CultureInfo.InvariantCulture),
        bool b => b ? "S" : "N",
        _ => Convert.ToString(valor, CultureInfo.InvariantCulture) ?? string.Empty
    };

    public static byte[] Render(params (string Campo, object Valor)[] campos) =>
        Encoding.UTF8.GetBytes(string.Concat(campos.Select(x => x.Campo + ": " + Valor(x.Valor) + "\n")));
}
