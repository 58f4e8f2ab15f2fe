/*
 * Reads and writes semicolon-separated CSV and creates a company from one row's values. LeerCsv
 * decodes and checks a template file and returns its data rows keyed by row number, using Filas to
 * parse them. EscribirCsv writes a header and rows, quoting each value through Campo, in the
 * dialect that Filas reads back. AltaEmpresa validates codes against master data and hands the new
 * entities to the repository factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Traspaso;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Tablas;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Traspaso;

public class ImportEmpresaLaboralService : IImportEmpresaLaboralService
{
    private const char Separador = ';';
    private readonly IRepositoryFactory repositoryFactory;

    public ImportEmpresaLaboralService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public IDictionary<int, string[]> LeerCsv(byte[] data, string extension, string[] cabecera)
    {
        // Accepts csv in any case, with or without a leading dot and outer spaces; a null
        // extension is compared as empty and rejected.
        if (!string.Equals((extension ?? string.Empty).Trim().TrimStart('.'), "csv", StringComparison.OrdinalIgnoreCase))
            throw new InvalidOperationException(string.Format("No se puede leer un fichero con extensión '{0}': la plantilla es CSV", extension));
        if (data == null || data.Length == 0)
            throw new InvalidOperationException("El fichero está vacío");

        string texto;
        try
        {
            // Strict decoding throws on invalid bytes. A byte-order mark survives GetString, so it
            // is stripped here to keep it from joining the first header name.
            texto = new UTF8Encoding(false, true).GetString(data).TrimStart('\uFEFF');
        }
        catch (DecoderFallbackException)
        {
            throw new InvalidOperationException("El fichero no está en UTF-8");
        }
        List<string[]> filas = Filas(texto);
        // The header must match the template column for column and in order, ignoring case and
        // outer spaces; empty text also fails here.
        if (filas.Count == 0 || !filas[0].Select(x => x.Trim()).SequenceEqual(cabecera, StringComparer.OrdinalIgnoreCase))
            throw new InvalidOperationException(string.Format("Fila 1: la cabecera no es la de la plantilla ({0})", string.Join(";", cabecera)));

        // Keys count records as Filas splits them, so the first data row is 2. Blank rows are
        // skipped but keep their number: header, then a blank row, then data gives the single key
        // 3.
        var resultado = new SortedDictionary<int, string[]>();
        for (int i = 1; i < filas.Count; i++)
        {
            string[] fila = filas[i].Select(x => x.Trim()).ToArray();
            if (fila.All(x => x.Length == 0))
                continue;
            if (fila.Length != cabecera.Length)
                throw new InvalidOperationException(string.Format("Fila {0}: tiene {1} columnas y la plantilla {2}", i + 1, fila.Length, cabecera.Length));
            resultado.Add(i + 1, fila);
        }
        return resultado;
    }

    public byte[] EscribirCsv(string[] cabecera, IEnumerable<string[]> filas)
    {
        var texto = new StringBuilder();
        // The header comes first, every line ends in CRLF, and the bytes carry no byte-order mark.
        foreach (string[] fila in new[] { cabecera }.Concat(filas))
            texto.Append(string.Join(Separador.ToString(), fila.Select(Campo))).Append("\r\n");
        return new UTF8Encoding(false).GetBytes(texto.ToString());
    }

    public EmpresaLaboral AltaEmpresa(string codigo, string nombre, string nifCif, string codigoCentro, string nombreCentro, string codigoConvenio, string codigoCalendario, string ccc)
    {
        if (string.IsNullOrEmpty(codigo) || string.IsNullOrEmpty(nombre) || string.IsNullOrEmpty(codigoCentro) || string.IsNullOrEmpty(codigoConvenio))
            throw new InvalidOperationException("Faltan el código, el nombre, el centro o el convenio de la empresa");
        if (repositoryFactory.GetAll<Empresa>().Any(x => x.Codigo == codigo))
            throw new InvalidOperationException(string.Format("Ya existe la empresa {0}", codigo));

        // The newest convenio with that code wins. Anyo is a string, so this order compares text.
        Convenio convenio = repositoryFactory.GetAll<ConvenioMaestro>().Where(x => x.Codigo == codigoConvenio).OrderByDescending(x => x.Anyo).FirstOrDefault()
            ?? throw new InvalidOperationException(string.Format("No existe el convenio {0}", codigoConvenio));
        // ?? binds tighter than ?:, so an empty code means no calendar and no lookup. Otherwise
        // the latest calendar with no Empresa is used, or the call throws.
        Calendario calendario = string.IsNullOrEmpty(codigoCalendario) ? null
            : repositoryFactory.GetAll<Calendario>().Where(x => x.Codigo == codigoCalendario && x.Empresa == null).OrderByDescending(x => x.Anyo).FirstOrDefault()
              ?? throw new InvalidOperationException(string.Format("No existe el calendario {0}", codigoCalendario));

        var centro = new Centro { Codigo = codigoCentro, Nombre = nombreCentro, Idioma = "es", Convenio = convenio, Calendario = calendario };
        if (!string.IsNullOrEmpty(ccc))
        {
            var cuenta = new CCC { Codigo = ccc, Anyo = DateTime.Today.Year };
            repositoryFactory.Add(cuenta);
            centro.CuentasCotizacion.Add(cuenta);
        }
        // The centre is set only as MainCentro; the Centros list stays empty.
        var empresa = new EmpresaLaboral { Empresa = new Empresa { Codigo = codigo, NombreEmpresa = nombre, NifCif = nifCif }, MainCentro = centro };
        repositoryFactory.Add(empresa.Empresa);
        repositoryFactory.Add(centro);
        repositoryFactory.Add(empresa);
        return empresa;
    }

    private static string Campo(string valor)
    {
        valor = valor ?? string.Empty;
        // Quotes only values that hold the separator, a quote or a line break, doubling any inner
        // quotes: say "hi" becomes "say ""hi""". A null value is written as empty.
        return valor.IndexOfAny(new[] { Separador, '"', '\r', '\n' }) < 0 ? valor : "\"" + valor.Replace("\"", "\"\"") + "\"";
    }

    /// <summary>
    /// Splits the text in rows and values; a quoted value may hold separators, quotes ("") and line breaks.
    /// </summary>
    private static List<string[]> Filas(string texto)
    {
        var filas = new List<string[]>();
        var fila = new List<string>();
        var campo = new StringBuilder();
        bool comillas = false;
        // One step past the end acts as a line break, so the last record is flushed. Text that
        // ends in a newline therefore yields a final record holding one empty value, which LeerCsv
        // skips as blank.
        for (int i = 0; i <= texto.Length; i++)
        {
            char c = i < texto.Length ? texto[i] : '\n';
            // Inside quotes, a doubled quote keeps one quote, so a;"b""c" parses to a and b"c. Any
            // other quote toggles quoting and is dropped. CR outside quotes is ignored, so CRLF
            // and LF end rows alike.
            if (comillas && c == '"' && i + 1 < texto.Length && texto[i + 1] == '"')
                campo.Append(texto[++i]);
            else if (c == '"')
                comillas = !comillas;
            else if (comillas || (c != Separador && c != '\n' && c != '\r'))
                campo.Append(c);
            else if (c == '\r')
                continue;
            else
            {
                fila.Add(campo.ToString());
                campo.Clear();
                if (c != Separador)
                {
                    filas.Add(fila.ToArray());
                    fila.Clear();
                }
            }
        }
        // A quote left open at the end is reported with the number of the record being read.
        if (comillas)
            throw new InvalidOperationException(string.Format("Fila {0}: faltan las comillas que cierran un valor", filas.Count + 1));
        return filas;
    }
}
