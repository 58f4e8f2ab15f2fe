/*
 * Turns a company's stored payslips for one month into downloadable DocumentoDto results: CSV
 * listings, tax declaration texts, bank transfer files and FIE files. Every public entry point
 * first resolves the company, or the worker within it, by code. It then builds a report or file
 * object and stores the rendered bytes through the shared Documento helper, which copies the
 * company and optional worker identifiers. The four payroll listings share one pipeline: Listado
 * fetches payslips through NominasListado and hands them to a report builder. Remittances also
 * store a Remesa record through RemesaService, and RemoveRemesa deletes that record by its id.
 */
using Ficheros.Bancos;
using Informes;
using Ralrolio.Evolution.Domain.Entities.Bancos;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Remesas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    public partial class LaboralService
    {
        /// <summary>
        /// The four listing methods differ only in the document type and the ListadoService builder
        /// they pass to Listado. The three inclusion flags choose which kinds of payslip (regular,
        /// extra pay, settlement) enter the month's list.
        /// </summary>
        public DocumentoDto GetListadoResumenNomina(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito) =>
            Listado(periodo, codigoEmpresa, incluirNomina, incluirPagaExtra, incluirFiniquito, TipoDocumentoEnum.ResumenNomina, ListadoService.ResumenNomina);

        public DocumentoDto GetListadoDetalleNomina(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito) =>
            Listado(periodo, codigoEmpresa, incluirNomina, incluirPagaExtra, incluirFiniquito, TipoDocumentoEnum.DetalleNomina, ListadoService.DetalleNomina);

        public DocumentoDto GetListadoGastosDepartamentos(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito) =>
            Listado(periodo, codigoEmpresa, incluirNomina, incluirPagaExtra, incluirFiniquito, TipoDocumentoEnum.GastoPorDepartamento, ListadoService.GastosDepartamentos);

        public DocumentoDto GetListadoCuadroConceptosSalariales(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito) =>
            Listado(periodo, codigoEmpresa, incluirNomina, incluirPagaExtra, incluirFiniquito, TipoDocumentoEnum.CuadroConceptoSalarial, ListadoService.CuadroConceptosSalariales);

        /// <summary>
        /// The document is dated at the start of the quarter given by InicioTrimestre, so periodo
        /// 12 files it under month 7 of the fiscal year; the declaration itself is rendered as
        /// text.
        /// </summary>
        public DocumentoDto GetListadoModelo111(string codigoEmpresa, int ejercicio, TipoPeriodoEnum periodo)
        {
            EmpresaLaboral empresa = ObtenerEmpresaLaboral(codigoEmpresa);
            return Documento(empresa, InicioTrimestre(ejercicio, periodo), TipoDocumentoEnum.ListadoModelo111, DeclaracionService.Modelo111(empresa, ejercicio, periodo).Render(), "txt");
        }

        /// <summary>
        /// Dated on the first day of the fiscal year. Unlike the company-wide documents, it carries
        /// the worker's code and NIF because the worker is passed on to Documento; the worker is
        /// looked up within the given company.
        /// </summary>
        public DocumentoDto GetCertificadoRetencionTrabajador(string codigoEmpresa, string codigoTrabajador, int ejercicio)
        {
            Trabajador trabajador = ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            return Documento(trabajador.Empresa, new DateTime(ejercicio, 1, 1), TipoDocumentoEnum.CertificadoRetencionTrabajador,
                DeclaracionService.CertificadoRetencion(trabajador, ejercicio).Render(), "txt", trabajador);
        }

        /// <summary>
        /// Uses the same quarter handling as the Modelo 111 listing, but the result is rendered as
        /// a CSV listing.
        /// </summary>
        public DocumentoDto GetListadoRetenciones(string codigoEmpresa, int ejercicio, TipoPeriodoEnum periodo)
        {
            EmpresaLaboral empresa = ObtenerEmpresaLaboral(codigoEmpresa);
            return Documento(empresa, InicioTrimestre(ejercicio, periodo), TipoDocumentoEnum.ListadoRetenciones, DeclaracionService.Retenciones(empresa, ejercicio, periodo).Render(), "csv");
        }

        /// <summary>
        /// One transfer file per paying account with each worker's net pay of the month split over
        /// the worker's accounts, stored as one remittance whose Id is every document's Informacion;
        /// a worker without accounts (or without a paying account) gets a document with a Warning.
        /// </summary>
        public IList<DocumentoDto> GetFicheroRemesa(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito)
        {
            EmpresaLaboral empresa = ObtenerEmpresaLaboral(codigoEmpresa);
            // Normalising to the first day of the month makes any date inside the month select the
            // same payslips and the same remittance period.
            DateTime mes = PrimerDiaMes(periodo);
            var documentos = new List<DocumentoDto>();
            var ficheros = new Dictionary<CuentaBanco, FicheroTransferencias>();
            var remesa = new Remesa { Empresa = empresa, Periodo = mes, Fecha = DateTime.Now };
            // Payslips are grouped by worker, so a worker's regular pay, extra pay and settlement
            // for the month are paid as one summed net amount.
            foreach (IGrouping<Trabajador, Nomina> g in NominasListado(empresa, mes, incluirNomina, incluirPagaExtra, incluirFiniquito).GroupBy(x => x.Trabajador))
            {
                // The accounts come from the ficha of the group's last payslip. A missing link
                // anywhere in that chain gives an empty list, which sends the worker to the
                // warning branch.
                ICollection<DatosCCCPago> cuentas = g.Last().Ficha?.DatosParametros?.FormasPago?.DatosCCCPago ?? new List<DatosCCCPago>();
                CuentaBanco ordenante = RemesaService.CuentaOrdenante(g.Last().Ficha);
                // A worker with no accounts, or whose centre has no paying account, still gets a
                // document without data, and its Warning names the worker code. None of that
                // worker's payslips join the remittance.
                if (cuentas.Count == 0 || ordenante == null)
                {
                    documentos.Add(Documento(empresa, mes, TipoDocumentoEnum.FicheroRemesa, null, null, g.Key));
                    documentos.Last().Warning = string.Format(cuentas.Count == 0 ? "El trabajador {0} no tiene cuenta bancaria" : "El centro del trabajador {0} no tiene cuenta de pago", g.Key.CodigoTrabajador);
                    continue;
                }
                // There is one transfer file per paying account. The first worker paid from an
                // account creates the file, and later workers paid from it append to it. The
                // header uses the company NIF and name, today's date and the concept "Nómina "
                // followed by MM/yyyy.
                if (!ficheros.TryGetValue(ordenante, out FicheroTransferencias fichero))
                    ficheros[ordenante] = fichero = new FicheroTransferencias(ordenante.IBAN, empresa.Empresa.NifCif, empresa.Empresa.NombreEmpresa, DateTime.Today, "Nómina " + mes.ToString("MM/yyyy"));
                // RemesaService.Repartir splits the summed Liquido over the worker's accounts.
                // Each resulting account and amount pair becomes one transfer to that account's
                // IBAN.
                foreach (KeyValuePair<DatosCCCPago, decimal> pago in RemesaService.Repartir(g.Sum(x => x.Liquido), cuentas))
                    fichero.Transferencia(pago.Key.CodigoIban, g.Key.NifCif, g.Key.NombreCompleto, pago.Value);
                // Only payslips that were actually placed in a transfer are linked to the
                // remittance.
                g.ToList().ForEach(remesa.Nominas.Add);
            }
            // The remittance is saved only when at least one file was built, and its Importe is
            // the sum of the files' totals. Otherwise any worker warnings are returned alone; if
            // there are none either, a single document reports that the month has no payslips.
            if (ficheros.Count > 0)
            {
                remesa.Importe = ficheros.Values.Sum(x => x.Total);
                RemesaService.Guardar(remesa);
                // Transfer files are inserted ahead of the worker warnings, so the files always
                // come first in the result.
                documentos.InsertRange(0, ficheros.Values.Select(x => Documento(empresa, mes, TipoDocumentoEnum.FicheroRemesa, x.Render(), "txt")));
                // This runs after Guardar and tags the warning documents too. Every returned
                // document therefore refers to the same remittance id, which is the value
                // RemoveRemesa accepts.
                documentos.ForEach(x => x.Informacion = remesa.Id.ToString());
            }
            else if (documentos.Count == 0)
                documentos.Add(new DocumentoDto { CodigoEmpresa = codigoEmpresa, Periodo = mes, TipoDocumento = TipoDocumentoEnum.FicheroRemesa, Warning = "No hay nóminas del periodo " + mes.ToString("MM/yyyy") });
            return documentos;
        }

        public void RemoveRemesa(int remesaId)
        {
            // When Eliminar returns false, the client receives a FaultException naming the id.
            if (!RemesaService.Eliminar(remesaId))
                throw new FaultException(string.Format("No existe la remesa {0}", remesaId));
        }

        /// <summary>
        /// One document per company code; an unknown company or a month without payslips gives a document with Error.
        /// </summary>
        public IList<DocumentoDto> ProcesarFicherosFIE(DateTime periodo, IList<string> codigosEmpresas, bool forzarProceso)
        {
            DateTime mes = PrimerDiaMes(periodo);
            var documentos = new List<DocumentoDto>();
            // A null list of codes yields an empty result instead of failing.
            foreach (string codigo in codigosEmpresas ?? new List<string>())
            {
                var documento = new DocumentoDto { CodigoEmpresa = codigo, Periodo = mes, TipoDocumento = TipoDocumentoEnum.FIE, Extension = "txt" };
                // Each company is handled on its own. A FaultException becomes that company's
                // Error and the loop goes on with the next code; other exception types are not
                // caught here.
                try
                {
                    EmpresaLaboral empresa = ObtenerEmpresaLaboral(codigo);
                    documento.NifCifEmpresa = empresa.Empresa.NifCif;
                    // forzarProceso goes straight to DeclaracionService. A null result is reported
                    // as the month having no payslips for that company.
                    FicheroFIE fichero = DeclaracionService.ObtenerFicheroFIE(empresa, mes, forzarProceso);
                    if (fichero == null)
                        documento.Error = string.Format("La empresa {0} no tiene nóminas del periodo {1:MM/yyyy}", codigo, mes);
                    else
                    {
                        documento.Data = fichero.Data;
                        // Informacion carries the FIE file's id so the client can refer to it
                        // later.
                        documento.Informacion = fichero.Id.ToString();
                    }
                }
                catch (FaultException ex)
                {
                    documento.Error = ex.Message;
                }
                documentos.Add(documento);
            }
            return documentos;
        }

        private DocumentoDto Listado(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito, TipoDocumentoEnum tipo, Func<IList<Nomina>, Informe> listado)
        {
            EmpresaLaboral empresa = ObtenerEmpresaLaboral(codigoEmpresa);
            DateTime mes = PrimerDiaMes(periodo);
            IList<Nomina> nominas = NominasListado(empresa, mes, incluirNomina, incluirPagaExtra, incluirFiniquito);
            Informe informe = listado(nominas);
            // Appends the company code, the company name and the month to the builder's title. For
            // example, a title T becomes "T - code name - MM/yyyy".
            informe.Titulo += string.Format(" - {0} {1} - {2:MM/yyyy}", empresa.Empresa.Codigo, empresa.Empresa.NombreEmpresa, mes);
            DocumentoDto documento = Documento(empresa, mes, tipo, informe.Render(), "csv");
            // An empty month still returns a rendered document; it is only flagged with a Warning.
            if (nominas.Count == 0)
                documento.Warning = "No hay nóminas del periodo " + mes.ToString("MM/yyyy");
            return documento;
        }

        private IList<Nomina> NominasListado(EmpresaLaboral empresa, DateTime mes, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito)
        {
            // The same month is passed as both bounds of the range, so only that month's payslips
            // are returned.
            return ListadoService.ObtenerNominas(empresa, mes, mes, incluirNomina, incluirPagaExtra, incluirFiniquito);
        }

        /// <summary>
        /// TipoPeriodoEnum 6, 9, 12 and 15 name the quarters starting in January, April, July and October.
        /// </summary>
        private static DateTime InicioTrimestre(int ejercicio, TipoPeriodoEnum periodo)
        {
            // Any value not defined in the enum is rejected with a FaultException that quotes its
            // number.
            if (!Enum.IsDefined(typeof(TipoPeriodoEnum), periodo))
                throw new FaultException(string.Format("El periodo {0} no es un trimestre (6, 9, 12 o 15)", (int)periodo));
            // The month is the enum value minus 5: 6 gives month 1, 9 gives 4, 12 gives 7 and 15
            // gives 10.
            return new DateTime(ejercicio, (int)periodo - 5, 1);
        }

        private static DocumentoDto Documento(EmpresaLaboral empresa, DateTime periodo, TipoDocumentoEnum tipo, byte[] data, string extension, Trabajador trabajador = null)
        {
            // The worker fields stay null when no worker is given, as happens for company-wide
            // listings and transfer files.
            return new DocumentoDto
            {
                Data = data, Extension = extension, TipoDocumento = tipo, Periodo = periodo,
                CodigoEmpresa = empresa.Empresa.Codigo, NifCifEmpresa = empresa.Empresa.NifCif,
                CodigoTrabajador = trabajador?.CodigoTrabajador, NifCifTrabajador = trabajador?.NifCif
            };
        }
    }
}
