// Stand-in for the payslip renderer: writes a calculated payslip or extra pay as plain text (UTF-8).
using System.Globalization;
using System.Linq;
using System.Text;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;

namespace MotorNominas;

public static class ReciboNomina
{
    public static byte[] Generar(Nomina nomina)
    {
        CultureInfo c = CultureInfo.InvariantCulture;
        var texto = new StringBuilder();
        string titulo = nomina.Tipo == TipoNomina.PagaExtra ? "PAGA EXTRA " + nomina.CodigoPagaExtra : nomina.Tipo == TipoNomina.Finiquito ? "FINIQUITO" : "NOMINA";
        texto.AppendLine(string.Format(c, "{0} {1:MM/yyyy}", titulo, nomina.Periodo));
        texto.AppendLine(string.Format(c, "Empresa: {0} {1} NIF {2}", nomina.Empresa?.Empresa?.Codigo, nomina.Empresa?.Empresa?.NombreEmpresa, nomina.Empresa?.Empresa?.NifCif));
        texto.AppendLine(string.Format(c, "Trabajador: {0} {1} NIF {2} Ficha {3}", nomina.Trabajador?.CodigoTrabajador, nomina.Trabajador?.NombreCompleto, nomina.Trabajador?.NifCif, nomina.Ficha?.Numero));
        texto.AppendLine("Concepto\tDescripcion\tUnidades\tPrecio\tImporte");
        foreach (LineaNomina linea in nomina.Lineas)
            texto.AppendLine(string.Format(c, "{0}\t{1}\t{2:0.##}\t{3:0.00}\t{4:0.00}", linea.CodigoConcepto, linea.Descripcion, linea.Unidades, linea.Precio, linea.Importe));
        texto.AppendLine(string.Format(c, "Bruto: {0:0.00}", nomina.Bruto));
        texto.AppendLine(string.Format(c, "Base de cotizacion: {0:0.00}", nomina.BaseCotizacion));
        texto.AppendLine(string.Format(c, "Retencion IRPF ({0:0.00} %): {1:0.00}", nomina.PorcentajeIRPF, nomina.RetencionIRPF));
        texto.AppendLine(string.Format(c, "Liquido: {0:0.00}", nomina.Liquido));
        if (nomina.Variaciones.Any())
            texto.AppendLine("Variaciones del mes:");
        foreach (string variacion in nomina.Variaciones)
            texto.AppendLine("  " + variacion);
        return new UTF8Encoding(false).GetBytes(texto.ToString());
    }
}
