using System.Collections.Generic;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Traspaso;

/// <summary>
/// Reads and writes the templates (CSV, UTF-8, ';', first row the headers) and creates the companies they name.
/// </summary>
public interface IImportEmpresaLaboralService
{
    /// <summary>
    /// The file's rows after the header row by their row number in the file (the header is row 1),
    /// each with as many values as the header; the header must be the one given. Rows with no
    /// value are left out.
    /// </summary>
    IDictionary<int, string[]> LeerCsv(byte[] data, string extension, string[] cabecera);

    /// <summary>
    /// The CSV of the header row followed by the rows.
    /// </summary>
    byte[] EscribirCsv(string[] cabecera, IEnumerable<string[]> filas);

    /// <summary>
    /// Creates the company with its main centre, the master agreement with that code and the
    /// calendar with that code (its latest year, if a code is given).
    /// </summary>
    EmpresaLaboral AltaEmpresa(string codigo, string nombre, string nifCif, string codigoCentro, string nombreCentro, string codigoConvenio, string codigoCalendario, string ccc);
}
