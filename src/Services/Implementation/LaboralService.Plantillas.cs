/*
 * Builds the CSV templates that clients download and imports them back once filled in. Transfer
 * templates have a fixed header for each type, held in CabecerasTraspaso. Their import reads every
 * row first, then applies each row through ImportarFilaTraspaso and collects undo actions, so that
 * one failing row rolls back the whole file. Variation templates take their header and type from
 * the template service: the download lists one row per card in force, and the import groups the
 * filled rows and passes each group to ImportarVariacion, recording a failed group instead of
 * stopping. The parsing helpers at the end turn cell text into typed values and report a bad cell
 * as a FaultException that names its column.
 */
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Application.Dto.Maestros;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Traspaso;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.WCF.DataContract;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    /// <summary>
    /// Transfer and variation templates: CSV files (UTF-8, ';', first row the headers) that the
    /// download gives and the import reads back once filled in.
    /// </summary>
    public partial class LaboralService
    {
        /// <summary>
        /// Column order is positional: ImportarFilaTraspaso reads each row by index (v[0], v[1],
        /// ...), so inserting, removing or reordering a header shifts every later column it reads.
        /// The same array is written as the header of the downloaded file and is passed to LeerCsv
        /// together with the uploaded file.
        /// </summary>
        private static readonly Dictionary<TipoPlantillaTrasapasoEnum, string[]> CabecerasTraspaso = new Dictionary<TipoPlantillaTrasapasoEnum, string[]>
        {
            [TipoPlantillaTrasapasoEnum.AltaEmpresas] = new[] { "CodigoEmpresa", "NombreEmpresa", "NifCif", "CodigoCentro", "NombreCentro", "CodigoConvenio", "CodigoCalendario", "CCC" },
            [TipoPlantillaTrasapasoEnum.AltaTrabajadores] = new[] { "CodigoEmpresa", "CodigoTrabajador", "Nombre", "Apellido", "SegundoApellido", "NifCif", "FechaNacimiento", "NAF", "Nacionalidad", "Sexo", "CodigoCentro", "CodigoConvenio", "CodigoCategoria", "CodigoContrato", "FechaAlta" },
            [TipoPlantillaTrasapasoEnum.DatosEconomicosTrabajadores] = new[] { "CodigoEmpresa", "CodigoTrabajador", "CodigoConcepto", "ClaveCalculo", "Importe" },
            [TipoPlantillaTrasapasoEnum.AcumuladoIRPF] = new[] { "CodigoEmpresa", "CodigoTrabajador", "Ejercicio", "Percepciones", "Retenciones" }
        };

        public IList<TipoPlantillaTrasapasoEnum> GetTiposPlantillaTraspaso()
        {
            // Lists every defined value of the enum in the order Enum.GetValues gives them, which
            // is by underlying value. A value with no entry in CabecerasTraspaso would still be
            // listed, and would fail only when its template is requested.
            return Enum.GetValues(typeof(TipoPlantillaTrasapasoEnum)).Cast<TipoPlantillaTrasapasoEnum>().ToList();
        }

        public DocumentoDto GetPlantillaTraspaso(TipoPlantillaTrasapasoEnum tipoPlantilla)
        {
            // Produces a header-only file, because EscribirCsv gets no data rows. No company is
            // attached, the period is today's date, and Informacion carries the enum name.
            return Plantilla(ImportLaboralService.EscribirCsv(CabeceraTraspaso(tipoPlantilla), new string[0][]), tipoPlantilla.ToString(), null, DateTime.Today);
        }

        /// <summary>
        /// Applies the rows in order; on the first one that fails, what the earlier rows did is undone
        /// (changes reverted, new records removed) and the fault names that row.
        /// </summary>
        public void ImportPlantillaTraspaso(byte[] data, string extension, TipoPlantillaTrasapasoEnum plantilla)
        {
            IImportEmpresaLaboralService servicio = ImportLaboralService;
            // Every row is read before anything is applied, so a malformed file fails through
            // Fallo with nothing changed. Each dictionary key is the row number that the fault
            // message reports.
            IDictionary<int, string[]> filas = Fallo(() => servicio.LeerCsv(data, extension, CabeceraTraspaso(plantilla)));
            // Snapshot of every entity in the repository before the import. If the import fails,
            // any entity not in this set counts as created by the import and is removed. Rows that
            // change or replace existing records register their own undo actions in deshacer,
            // because this snapshot only catches additions.
            var anteriores = new HashSet<Entity>(RepositoryFactory.GetAll<Entity>());
            var deshacer = new List<Action>();
            // Holds the number of the last row reached. It stays 0 when the file has no data rows,
            // and after a failure it names the row that threw.
            int numero = 0;
            try
            {
                foreach (KeyValuePair<int, string[]> fila in filas)
                {
                    numero = fila.Key;
                    ImportarFilaTraspaso(servicio, plantilla, fila.Value, deshacer);
                }
            }
            catch (Exception ex)
            {
                // Undo actions run newest first, so the state before the earliest row is what
                // remains. Example: row 3 changes concept 10 from 100 to 200, row 5 changes it
                // from 200 to 300, and row 7 fails. Undo for row 5 sets 200, then undo for row 3
                // sets 100.
                for (int i = deshacer.Count - 1; i >= 0; i--)
                    deshacer[i]();
                // ToList materialises the new entities before any of them is removed, so the
                // repository is not changed while the query over it is still being enumerated.
                foreach (Entity nueva in RepositoryFactory.GetAll<Entity>().Where(x => !anteriores.Contains(x)).ToList())
                    RepositoryFactory.Remove(nueva);
                // Whatever the original exception type, the client receives one FaultException
                // carrying the row number and the inner message. For example, a bad date in row 4
                // gives "Fila 4: FechaAlta: ...".
                throw new FaultException(string.Format("Fila {0}: {1}. No se ha importado ninguna fila del fichero", numero, ex.Message));
            }
        }

        public IList<PlantillaVariacionListDto> GetTiposPlantillasVariacion()
        {
            // Projects each template that the variation service returns through
            // FuncPlantillaVariacion.
            return PlantillaVariacionService.ObtenerPlantillas().Select(FuncPlantillaVariacion).ToList();
        }

        /// <summary>
        /// One row per worker of the company with a card in force in the month of the period, with the
        /// period, the worker and the card filled in and the columns of the template's type empty.
        /// </summary>
        public DocumentoDto GetPlantillaVariacion(string CodigoPlantillaVariacion, string codigoEmpresa, DateTime periodo)
        {
            IPlantillaVariacionService servicio = PlantillaVariacionService;
            PlantillaVariacionMasiva plantilla = Fallo(() => servicio.ObtenerPlantilla(CodigoPlantillaVariacion));
            // The header comes from the template itself. Its first five columns are the fixed ones
            // filled in below, and the remaining columns belong to the template's type.
            string[] cabecera = Fallo(() => servicio.Cabecera(plantilla));
            EmpresaLaboral empresa = ObtenerEmpresaLaboral(codigoEmpresa);
            // Any day of the month selects the whole month: periodo is reduced to the first day,
            // and that day is also the Periodo of the returned document.
            var mes = PrimerDiaMes(periodo);

            // Each row holds the five fixed cells (period as year-month, company, worker code,
            // card number, full name), padded with cabecera.Length - 5 empty cells up to the
            // header width. For example, an 8-column header gives 5 filled cells and 3 empty ones.
            // The header must have at least the five fixed columns, because Enumerable.Repeat
            // rejects a negative count.
            IEnumerable<string[]> filas = servicio.ObtenerFichasEnVigor(empresa, mes).Select(f => new[]
                {
                    mes.ToString("yyyy-MM", CultureInfo.InvariantCulture), codigoEmpresa, f.Trabajador.CodigoTrabajador,
                    f.Numero.ToString(CultureInfo.InvariantCulture), f.Trabajador.NombreCompleto
                }.Concat(Enumerable.Repeat(string.Empty, cabecera.Length - 5)).ToArray());

            // Unlike a transfer template, the document carries the template's name, the company's
            // code and NIF, and the month.
            return Plantilla(ImportLaboralService.EscribirCsv(cabecera, filas), plantilla.Nombre, empresa, mes);
        }

        /// <summary>
        /// Creates the variation of each row whose template columns are filled in (rows left empty are
        /// skipped) through the Anyadir* operations; a row that fails is told in the result and does
        /// not stop the others.
        /// </summary>
        public ResultadoCalculoDto ImportPlantillaVariacion(byte[] data, string extension, String codigoPlantillaVariacion)
        {
            IPlantillaVariacionService servicio = PlantillaVariacionService;
            PlantillaVariacionMasiva plantilla = Fallo(() => servicio.ObtenerPlantilla(codigoPlantillaVariacion));
            string[] cabecera = Fallo(() => servicio.Cabecera(plantilla));
            // The uploaded file is read with the template's own header, so the column positions
            // used later match GetPlantillaVariacion's layout.
            IDictionary<int, string[]> filas = Fallo(() => ImportLaboralService.LeerCsv(data, extension, cabecera));

            // The days of one worker's card, month and kind make one day-and-hour variation.
            var grupos = filas.Where(x => x.Value.Skip(5).Any(y => y.Length > 0))
                .GroupBy(x => plantilla.Tipo == "DiaYHora" ? string.Join(";", x.Value.Take(4).Concat(new[] { x.Value[5] })) : x.Key.ToString(CultureInfo.InvariantCulture));
            // Rows whose template columns (index 5 onward) are all empty were filtered out above,
            // so they count neither as applied nor as errors. For DiaYHora, the grouping key joins
            // period, company, worker, card and the kind in column 5. Two rows that share all
            // five, each with its own date, therefore become one group and one variation. Every
            // other type uses the row number, so each row is its own group.
            var resultado = new ResultadoCalculoDto();
            foreach (var grupo in grupos)
            {
                try
                {
                    // Each group succeeds or fails as a whole. A failure does not undo groups that
                    // were already applied, unlike the transfer import.
                    ImportarVariacion(plantilla.Tipo, grupo.Select(x => x.Value).ToList());
                    // FilasAplicadas counts rows, not variations: a day-and-hour group of three
                    // days adds 3.
                    resultado.FilasAplicadas += grupo.Count();
                }
                catch (Exception ex)
                {
                    // Every row of a failed group gets the same message, naming the company from
                    // column 1 and the worker from column 2 of that row.
                    foreach (KeyValuePair<int, string[]> fila in grupo)
                        resultado.Errores.Add(string.Format("Fila {0} (trabajador {1} de la empresa {2}): {3}", fila.Key, fila.Value[2], fila.Value[1], ex.Message));
                }
            }
            return resultado;
        }

        #region Ayudas de plantillas

        private static string[] CabeceraTraspaso(TipoPlantillaTrasapasoEnum tipo)
        {
            // An enum value with no header entry reaches the client as a FaultException rather
            // than a KeyNotFoundException.
            if (!CabecerasTraspaso.TryGetValue(tipo, out string[] cabecera))
                throw new FaultException(string.Format("No existe la plantilla de traspaso {0}", tipo));
            return cabecera;
        }

        private static DocumentoDto Plantilla(byte[] data, string informacion, EmpresaLaboral empresa, DateTime periodo)
        {
            // empresa is null for transfer templates, which leaves CodigoEmpresa and NifCifEmpresa
            // null.
            return new DocumentoDto
            {
                Data = data,
                Extension = "csv",
                Informacion = informacion,
                TipoDocumento = TipoDocumentoEnum.Plantilla,
                CodigoEmpresa = empresa?.Empresa.Codigo,
                NifCifEmpresa = empresa?.Empresa.NifCif,
                Periodo = periodo
            };
        }

        private void ImportarFilaTraspaso(IImportEmpresaLaboralService servicio, TipoPlantillaTrasapasoEnum plantilla, string[] v, List<Action> deshacer)
        {
            // v holds the row's cells in the header order of CabecerasTraspaso for this type.
            switch (plantilla)
            {
                case TipoPlantillaTrasapasoEnum.AltaEmpresas:
                    // Empty NifCif, CodigoCalendario and CCC cells are passed as null. The other
                    // cells are passed as text, empty strings included.
                    Fallo(() => servicio.AltaEmpresa(v[0], v[1], Nulo(v[2]), v[3], v[4], v[5], Nulo(v[6]), Nulo(v[7])));
                    break;

                case TipoPlantillaTrasapasoEnum.AltaTrabajadores:
                    // The company is needed here only for its main centre, which is used when
                    // CodigoCentro is empty.
                    EmpresaLaboral empresa = ObtenerEmpresaLaboral(v[0]);
                    // Goes through SaveOrUpdateTrabajador as a new worker (the DTO sets no Id), so
                    // that method's checks apply. An empty CodigoTrabajador becomes null and gets
                    // the next generated code. An empty Nacionalidad takes code 724, an empty Sexo
                    // takes the enum default, and an empty convenio or category is left to the
                    // identification defaults. No undo is registered, because the new worker and
                    // its records are caught by the snapshot.
                    SaveOrUpdateTrabajador(
                        new TrabajadorListDto
                        {
                            CodigoTrabajador = Nulo(v[1]), Nombre = v[2], Apellido = v[3], SegundoApellido = Nulo(v[4]), NifCif = Nulo(v[5]), FechaNacimiento = FechaOpcional(v[6], "FechaNacimiento"),
                            NAF = Nulo(v[7]), Nacionalidad = new PaisListDto { Codigo = v[8].Length == 0 ? 724 : Entero(v[8], "Nacionalidad") }, Empresa = new EmpresaLaboralListDto { Codigo = v[0] }
                        },
                        null,
                        new DatosIdentificacionListDto
                        {
                            TipoSexo = v[9].Length == 0 ? default(TipoSexo) : Enumerado<TipoSexo>(v[9], "Sexo"),
                            CentroTrabajo = new CentroListDto { Codigo = v[10].Length == 0 ? empresa.MainCentro.Codigo : v[10] },
                            ConvenioColectivo = v[11].Length == 0 ? null : new ConvenioListDto { Codigo = v[11] },
                            CategoriaConvenio = v[12].Length == 0 ? null : new CategoriaListDto { Codigo = Entero(v[12], "CodigoCategoria") }
                        },
                        new DatosContratoListDto
                        {
                            Contrato = v[13].Length == 0 ? null : new ContratoListDto { Codigo = Entero(v[13], "CodigoContrato") },
                            FechaAlta = Fecha(v[14], "FechaAlta")
                        },
                        null, null, null);
                    break;

                case TipoPlantillaTrasapasoEnum.DatosEconomicosTrabajadores:
                    // An empty ClaveCalculo becomes null; Importe is required and is parsed with
                    // Importe's comma rule.
                    ImportarConcepto(v[0], v[1], Entero(v[2], "CodigoConcepto"),
                        v[3].Length == 0 ? (ClaveCalculoConceptoSalarial?)null : Enumerado<ClaveCalculoConceptoSalarial>(v[3], "ClaveCalculo"),
                        Importe(v[4], "Importe"), deshacer);
                    break;

                case TipoPlantillaTrasapasoEnum.AcumuladoIRPF:
                    Trabajador trabajador = ObtenerTrabajadorEmpresa(v[0], v[1]);
                    int ejercicio = Entero(v[2], "Ejercicio");
                    // The year must have four digits; Entero has already rejected anything that is
                    // not an integer.
                    if (ejercicio < 1900 || ejercicio > 9999)
                        throw new FaultException(string.Format("El ejercicio {0} no es válido", ejercicio));
                    // When Guardar returns a record, the undo adds that record back to the
                    // repository. A record that Guardar creates is removed through the snapshot
                    // comparison.
                    AcumuladoIRPF anterior = AcumuladoIRPFService.Guardar(trabajador, ejercicio, Importe(v[3], "Percepciones"), Importe(v[4], "Retenciones"));
                    if (anterior != null)
                        deshacer.Add(() => RepositoryFactory.Add(anterior));
                    break;
            }
        }

        /// <summary>
        /// Sets the concept on the worker's last card through SaveOrUpdateConceptoSalarialTrabajador:
        /// added when the card lacks it, else its amount (and key, if given) changed; the undo puts
        /// back what was there.
        /// </summary>
        private void ImportarConcepto(string codigoEmpresa, string codigoTrabajador, int codigo, ClaveCalculoConceptoSalarial? clave, decimal importe, List<Action> deshacer)
        {
            // A null card number selects the worker's last card, the same as everywhere in this
            // class.
            Ficha ficha = ObtenerFichaTrabajador(ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador), null);
            // The concept is looked up by master concept code. A card with no concept data counts
            // as not having the concept.
            ConceptoSalarialTrabajador actual = ficha.DatosConceptosSalariales?.ConceptosSalarialesTrabajador.FirstOrDefault(x => x.ConceptoSalarialMaestro.Codigo == codigo);
            if (actual == null)
            {
                SaveOrUpdateConceptoSalarialTrabajador(codigoEmpresa, codigoTrabajador, new ConceptoSalarialTrabajadorDto { Codigo = codigo, ClaveCalculo = clave, Importe = importe }, null);
                // Undo removes the concept by code from the last card.
                deshacer.Add(() => RemoveConceptoSalarialTrabajador(codigoEmpresa, codigoTrabajador, codigo, null));
            }
            else
            {
                // Captures the current values before the update. It keeps the same Id, so the undo
                // updates that record back instead of adding a new one.
                var anterior = new ConceptoSalarialTrabajadorDto { Id = actual.Id, Codigo = codigo, ClaveCalculo = actual.ClaveCalculo, Importe = actual.ImporteInformado, BrutoNetoTrabajador = actual.BrutoNetoTrabajador };
                // BrutoNetoTrabajador is carried over from the current record because the template
                // has no column for it.
                SaveOrUpdateConceptoSalarialTrabajador(codigoEmpresa, codigoTrabajador, new ConceptoSalarialTrabajadorDto { Id = actual.Id, Codigo = codigo, ClaveCalculo = clave, Importe = importe, BrutoNetoTrabajador = actual.BrutoNetoTrabajador }, null);
                deshacer.Add(() => SaveOrUpdateConceptoSalarialTrabajador(codigoEmpresa, codigoTrabajador, anterior, null));
            }
        }

        /// <summary>
        /// Rows: Periodo, CodigoEmpresa, CodigoTrabajador, NumeroFicha, Trabajador, then the type's
        /// columns; several only for the days of one day-and-hour variation.
        /// </summary>
        private void ImportarVariacion(string tipo, IList<string[]> filas)
        {
            // The fixed columns come from the first row. In a day-and-hour group, the grouping key
            // makes them equal in every row.
            string[] v = filas[0];
            DateTime periodo = Fecha(v[0], "Periodo");
            // Periodo accepts any of Fecha's formats, and any day is reduced to the first day of
            // its month.
            periodo = PrimerDiaMes(periodo);
            // An empty NumeroFicha passes null, which leaves the choice of card to the Anyadir*
            // operation.
            int? ficha = v[3].Length == 0 ? (int?)null : Entero(v[3], "NumeroFicha");
            // A tipo that matches no case creates nothing and throws nothing, so its rows count as
            // applied.
            switch (tipo)
            {
                case "ConceptoSalarial":
                    // Concept variations are always added with the fixed-amount calculation key;
                    // Importe and Unidades may each be empty.
                    AnyadirVariacionConceptoSalarial(v[1], v[2], periodo, Entero(v[5], "CodigoConcepto"), ClaveCalculoConceptoSalarial.ImporteFijo,
                        ImporteOpcional(v[6], "Importe"), ImporteOpcional(v[7], "Unidades"), ficha);
                    break;
                case "DiaYHora":
                    // Builds one DiaVariacionDto per row of the group, with the required Fecha
                    // from column 6 and the optional Horas from column 7.
                    AnyadirVariacionDiaHora(v[1], v[2], periodo, Enumerado<TipoDiaYHoraEnum>(v[5], "Tipo"),
                        filas.Select(x => new DiaVariacionDto { Fecha = Fecha(x[6], "Fecha"), Horas = ImporteOpcional(x[7], "Horas") }).ToList(), ficha);
                    break;
                case "IncapacidadTemporal":
                    // FechaBaja is required and FechaAlta is optional.
                    AnyadirVariacionIT(v[1], v[2], periodo, Enumerado<TipoSituacionPeriodoEnum>(v[5], "Tipo"), Fecha(v[6], "FechaBaja"), FechaOpcional(v[7], "FechaAlta"), false, ficha);
                    break;
            }
        }

        // The template services' errors are the client's faults.
        private static T Fallo<T>(Func<T> llamada)
        {
            // Only InvalidOperationException becomes a FaultException carrying its message; any
            // other exception propagates unchanged.
            try
            {
                return llamada();
            }
            catch (InvalidOperationException ex)
            {
                throw new FaultException(ex.Message);
            }
        }

        private static string Nulo(string valor)
        {
            // Maps an empty cell to null. The argument must not be null, since its Length is read.
            return valor.Length == 0 ? null : valor;
        }

        private static int Entero(string valor, string columna)
        {
            // Uses NumberStyles.Integer with the invariant culture: surrounding white space and a
            // leading sign are allowed, but group separators are not, so "1.000" fails.
            if (!int.TryParse(valor, NumberStyles.Integer, CultureInfo.InvariantCulture, out int numero))
                throw new FaultException(string.Format("{0}: '{1}' no es un número entero", columna, valor));
            return numero;
        }

        // Amounts with a decimal point or, as Spanish spreadsheets write them, a decimal comma.
        private static decimal Importe(string valor, string columna)
        {
            // The culture depends only on whether the value contains a comma. "1234,5" parses as
            // 1234.5 under es-ES, where the point is a group separator, so "1.234,5" also gives
            // 1234.5. Without a comma the invariant culture applies, so "1.234" reads as 1.234,
            // not one thousand two hundred and thirty-four.
            CultureInfo cultura = valor.Contains(",") ? CultureInfo.GetCultureInfo("es-ES") : CultureInfo.InvariantCulture;
            if (!decimal.TryParse(valor, NumberStyles.Number, cultura, out decimal importe))
                throw new FaultException(string.Format("{0}: '{1}' no es un importe", columna, valor));
            return importe;
        }

        private static decimal? ImporteOpcional(string valor, string columna)
        {
            return valor.Length == 0 ? (decimal?)null : Importe(valor, columna);
        }

        private static DateTime Fecha(string valor, string columna)
        {
            // Only these exact formats are accepted, each tried in turn. A value with only year
            // and month gives the first day of that month.
            if (!DateTime.TryParseExact(valor, new[] { "yyyy-MM-dd", "dd/MM/yyyy", "yyyy-MM" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime fecha))
                throw new FaultException(string.Format("{0}: '{1}' no es una fecha (aaaa-mm-dd)", columna, valor));
            return fecha;
        }

        private static DateTime? FechaOpcional(string valor, string columna)
        {
            return valor.Length == 0 ? (DateTime?)null : Fecha(valor, columna);
        }

        private static T Enumerado<T>(string valor, string columna) where T : struct
        {
            // Parsing is case-insensitive by name. Enum.TryParse also accepts numeric text, so
            // IsDefined is what rejects a number that is not a member (for example "99") or a
            // combination of names. The message lists the valid names.
            if (!Enum.TryParse(valor, true, out T resultado) || !Enum.IsDefined(typeof(T), resultado))
                throw new FaultException(string.Format("{0}: '{1}' no es uno de {2}", columna, valor, string.Join(", ", Enum.GetNames(typeof(T)))));
            return resultado;
        }

        #endregion
    }
}
