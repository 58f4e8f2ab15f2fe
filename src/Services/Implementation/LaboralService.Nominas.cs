/*
 * Exposes payslip calculation and retrieval for a company, optionally narrowed to one worker, over
 * one month or a range of months. The many public overloads only fill in defaults and forward the
 * call: calculations end in Calcular and reads end in Obtener. Both of these resolve the company
 * and, when a worker code is given, the worker, before calling NominasService. Every resulting
 * Nomina is then converted by DocumentoNomina into a DocumentoDto holding the rendered payslip
 * text. The single-period overloads pass the same date as both the start and the end of the range.
 */
using MotorNominas;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    public partial class LaboralService
    {
        #region Nominas

        /// <summary>
        /// With a single period the range collapses to one month. A null day count later becomes 0.
        /// </summary>
        public IList<DocumentoDto> CalculateNominas(string codigoEmpresa, DateTime periodo, bool recalcularPagas = false, int? numDiasAntesCalculoPagaExtra = 0)
        {
            return CalculateNominas(codigoEmpresa, periodo, periodo, recalcularPagas, numDiasAntesCalculoPagaExtra);
        }

        /// <summary>
        /// The payslips of every month from periodoIni's to periodoFin's; recalcularPagas also
        /// calculates the extra pays paid in them or within numDiasAntesCalculoPagaExtra days after.
        /// </summary>
        public IList<DocumentoDto> CalculateNominas(string codigoEmpresa, DateTime periodoIni, DateTime periodoFin, bool recalcularPagas = false, int? numDiasAntesCalculoPagaExtra = 0)
        {
            // Regular payslips are always calculated here, and extra pays only when
            // recalcularPagas is true. A null day count is treated as 0 days.
            return Calcular(codigoEmpresa, null, periodoIni, periodoFin, true, recalcularPagas, numDiasAntesCalculoPagaExtra ?? 0);
        }

        public IList<DocumentoDto> CalculateNominaByCodigoTrabajador(string codigoEmpresa, string codigoTrabajador, DateTime periodo, bool recalcularPagas = false, int? numDiasAntesCalculoPagaExtra = 0)
        {
            return CalculateNominaByCodigoTrabajador(codigoEmpresa, codigoTrabajador, periodo, periodo, recalcularPagas, numDiasAntesCalculoPagaExtra);
        }

        public IList<DocumentoDto> CalculateNominaByCodigoTrabajador(string codigoEmpresa, string codigoTrabajador, DateTime periodoIni, DateTime periodoFin, bool recalcularPagas = false, int? numDiasAntesCalculoPagaExtra = 0)
        {
            // Same as the company-wide overload, except that the worker code narrows both
            // calculations to that worker.
            return Calcular(codigoEmpresa, codigoTrabajador, periodoIni, periodoFin, true, recalcularPagas, numDiasAntesCalculoPagaExtra ?? 0);
        }

        /// <summary>
        /// The "DelMes" and three-argument variants never recalculate extra pays and always pass 0
        /// days.
        /// </summary>
        public IList<DocumentoDto> CalculateNominasDelMes(string codigoEmpresa, DateTime periodo)
        {
            return CalculateNominas(codigoEmpresa, periodo, periodo, false, 0);
        }

        public IList<DocumentoDto> CalculateNominas(string codigoEmpresa, DateTime periodoIni, DateTime periodoFin)
        {
            return CalculateNominas(codigoEmpresa, periodoIni, periodoFin, false, 0);
        }

        public IList<DocumentoDto> CalculateNominaByCodigoTrabajadorDelMes(string codigoEmpresa, string codigoTrabajador, DateTime periodo)
        {
            return CalculateNominaByCodigoTrabajador(codigoEmpresa, codigoTrabajador, periodo, periodo, false, 0);
        }

        public IList<DocumentoDto> CalculateNominaByCodigoTrabajador(string codigoEmpresa, string codigoTrabajador, DateTime periodoIni, DateTime periodoFin)
        {
            return CalculateNominaByCodigoTrabajador(codigoEmpresa, codigoTrabajador, periodoIni, periodoFin, false, 0);
        }

        public IList<DocumentoDto> CalculatePagasExtraDelMes(string codigoEmpresa, DateTime periodo, int numDiasAntesCobro)
        {
            return CalculatePagasExtra(codigoEmpresa, periodo, periodo, numDiasAntesCobro);
        }

        /// <summary>
        /// The extra pays paid in the months from periodoIni's to periodoFin's or within
        /// numDiasAntesCobro days after them.
        /// </summary>
        public IList<DocumentoDto> CalculatePagasExtra(string codigoEmpresa, DateTime periodoIni, DateTime periodoFin, int numDiasAntesCobro)
        {
            // Calculates extra pays only: the nominas flag is false, so regular payslips are
            // skipped.
            return Calcular(codigoEmpresa, null, periodoIni, periodoFin, false, true, numDiasAntesCobro);
        }

        public IList<DocumentoDto> CalculatePagaExtraByCodigoTrabajadorDelMes(string codigoEmpresa, string codigoTrabajador, DateTime periodo, int numDiasAntesCobro)
        {
            return CalculatePagaExtraByCodigoTrabajador(codigoEmpresa, codigoTrabajador, periodo, periodo, numDiasAntesCobro);
        }

        public IList<DocumentoDto> CalculatePagaExtraByCodigoTrabajador(string codigoEmpresa, string codigoTrabajador, DateTime periodoIni, DateTime periodoFin, int numDiasAntesCobro)
        {
            // Same as CalculatePagasExtra, narrowed to one worker of the company.
            return Calcular(codigoEmpresa, codigoTrabajador, periodoIni, periodoFin, false, true, numDiasAntesCobro);
        }

        public IList<DocumentoDto> GetNominasDelMes(string codigoEmpresa, DateTime periodo)
        {
            // GetNominasDelMes and GetNominas with a single period behave identically; both read
            // one month.
            return GetNominas(codigoEmpresa, periodo, periodo);
        }

        public IList<DocumentoDto> GetNominas(string codigoEmpresa, DateTime periodo)
        {
            return GetNominas(codigoEmpresa, periodo, periodo);
        }

        /// <summary>
        /// The stored payslips and extra pays of the months from periodoIni's to periodoFin's.
        /// </summary>
        public IList<DocumentoDto> GetNominas(string codigoEmpresa, DateTime periodoIni, DateTime periodoFin)
        {
            // Reads without recalculating, for every worker of the company.
            return Obtener(codigoEmpresa, null, periodoIni, periodoFin);
        }

        public IList<DocumentoDto> GetNominaDelMes(string codigoEmpresa, string codigoTrabajador, DateTime periodo)
        {
            return GetNomina(codigoEmpresa, codigoTrabajador, periodo, periodo);
        }

        public IList<DocumentoDto> GetNomina(string codigoEmpresa, string codigoTrabajador, DateTime periodo)
        {
            return GetNomina(codigoEmpresa, codigoTrabajador, periodo, periodo);
        }

        public IList<DocumentoDto> GetNomina(string codigoEmpresa, string codigoTrabajador, DateTime periodoIni, DateTime periodoFin)
        {
            // The worker code is resolved inside the company, so a code belonging to another
            // company is looked up there.
            return Obtener(codigoEmpresa, codigoTrabajador, periodoIni, periodoFin);
        }

        #endregion

        #region Ayudas de nóminas

        /// <summary>
        /// The nominas and pagas flags choose which of the two calculations run. The result lists
        /// regular payslips first and extra pays after them, each in the order NominasService
        /// returns them.
        /// </summary>
        private IList<DocumentoDto> Calcular(string codigoEmpresa, string codigoTrabajador, DateTime periodoIni, DateTime periodoFin, bool nominas, bool pagas, int numDiasAntesCobro)
        {
            EmpresaLaboral empresa = ObtenerEmpresaLaboral(codigoEmpresa);
            // A null worker code skips the worker lookup and passes null on to NominasService. The
            // company is always resolved first.
            Trabajador trabajador = codigoTrabajador == null ? null : ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);

            INominasService servicio = NominasService;
            var calculadas = new List<Nomina>();
            if (nominas)
                calculadas.AddRange(servicio.CalcularNominas(empresa, trabajador, periodoIni, periodoFin));
            if (pagas)
                calculadas.AddRange(servicio.CalcularPagasExtra(empresa, trabajador, periodoIni, periodoFin, numDiasAntesCobro));
            // Each calculated Nomina becomes exactly one document, so the result count equals the
            // number of calculated payslips.
            return calculadas.Select(DocumentoNomina).ToList();
        }

        private IList<DocumentoDto> Obtener(string codigoEmpresa, string codigoTrabajador, DateTime periodoIni, DateTime periodoFin)
        {
            EmpresaLaboral empresa = ObtenerEmpresaLaboral(codigoEmpresa);
            Trabajador trabajador = codigoTrabajador == null ? null : ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            // Uses the same company and worker resolution as Calcular and the same conversion, but
            // on payslips that are already stored.
            return NominasService.ObtenerNominas(empresa, trabajador, periodoIni, periodoFin).Select(DocumentoNomina).ToList();
        }

        private static DocumentoDto DocumentoNomina(Nomina nomina)
        {
            // Tipo maps PagaExtra and Finiquito to their document types and anything else to
            // Nomina. Informacion is "Ficha" plus the ficha number, with ", paga " and the extra
            // pay code appended only when CodigoPagaExtra is set; for example, ficha 3 without a
            // code gives "Ficha 3". Data is the output of ReciboNomina.Generar.
            return new DocumentoDto
            {
                TipoDocumento = nomina.Tipo == TipoNomina.PagaExtra ? TipoDocumentoEnum.PagaExtra : nomina.Tipo == TipoNomina.Finiquito ? TipoDocumentoEnum.Finiquito : TipoDocumentoEnum.Nomina,
                Periodo = nomina.Periodo,
                CodigoTrabajador = nomina.Trabajador.CodigoTrabajador,
                NifCifTrabajador = nomina.Trabajador.NifCif,
                CodigoEmpresa = nomina.Empresa.Empresa.Codigo,
                NifCifEmpresa = nomina.Empresa.Empresa.NifCif,
                Informacion = string.Format("Ficha {0}{1}", nomina.Ficha.Numero, nomina.CodigoPagaExtra == null ? string.Empty : ", paga " + nomina.CodigoPagaExtra),
                Data = ReciboNomina.Generar(nomina),
                Extension = "txt"
            };
        }

        #endregion
    }
}
