/*
 * Builds the IRPF tax forms, the withholding listing and the monthly Social Security FIE file, all
 * from payslips read through INominasService. Quarter figures come from NominasTrimestre, which
 * turns the period enum into a span of three months. Imported IRPF totals from
 * IAcumuladoIRPFService are shown in their own boxes beside the payslip sums and are never merged
 * into them, except in the certificate's total boxes. Only the FIE file is stored, through the
 * repository factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ficheros.Cotizacion;
using Ficheros.Tributos;
using Informes;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Nominas;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Siltra;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Siltra;

/// <summary>
/// Tax declarations (IRPF) and Social Security FIE files computed from the stored payslips; every
/// kind of payslip counts.
/// </summary>
public class DeclaracionService : IDeclaracionService
{
    private readonly IRepositoryFactory repositoryFactory;
    private readonly INominasService nominasService;
    private readonly IAcumuladoIRPFService acumuladoIRPFService;

    public DeclaracionService(IRepositoryFactory repositoryFactory, INominasService nominasService, IAcumuladoIRPFService acumuladoIRPFService)
    {
        this.repositoryFactory = repositoryFactory;
        this.nominasService = nominasService;
        this.acumuladoIRPFService = acumuladoIRPFService;
    }

    /// <summary>
    /// Boxes 01-03 from the quarter's payslips; the IRPF accumulations imported for the year follow apart.
    /// </summary>
    public DeclaracionTributaria Modelo111(EmpresaLaboral empresa, int ejercicio, TipoPeriodoEnum periodo)
    {
        IList<Nomina> nominas = NominasTrimestre(empresa, ejercicio, periodo);
        // The imported totals cover the whole year, not just the quarter, so boxes A1 to A3 are
        // the same in every quarter of a year.
        IList<AcumuladoIRPF> acumulados = acumuladoIRPFService.Obtener(empresa.Id, ejercicio);
        var declaracion = new DeclaracionTributaria("MODELO 111 - Retenciones e ingresos a cuenta del IRPF",
            "Declarante: " + empresa.Empresa.NifCif + " " + empresa.Empresa.NombreEmpresa, "Ejercicio: " + ejercicio + "  Periodo: " + Trimestre(periodo) + "T");
        declaracion.Casilla("01", "Trabajo: perceptores", nominas.Select(x => x.Trabajador).Distinct().Count());
        declaracion.Casilla("02", "Trabajo: percepciones", nominas.Sum(x => x.Bruto));
        declaracion.Casilla("03", "Trabajo: retenciones", nominas.Sum(x => x.RetencionIRPF));
        declaracion.Casilla("A1", "Acumulado importado del ejercicio: perceptores", acumulados.Select(x => x.Trabajador).Distinct().Count());
        declaracion.Casilla("A2", "Acumulado importado: percepciones", acumulados.Sum(x => x.Percepciones));
        declaracion.Casilla("A3", "Acumulado importado: retenciones", acumulados.Sum(x => x.Retenciones));
        return declaracion;
    }

    /// <summary>
    /// The worker's year: the payslips calculated here plus the accumulation imported for the year.
    /// </summary>
    public DeclaracionTributaria CertificadoRetencion(Trabajador trabajador, int ejercicio)
    {
        // The period ends on the first of December, which ObtenerNominas widens to the whole
        // month, so the certificate covers all twelve months.
        IList<Nomina> nominas = nominasService.ObtenerNominas(trabajador.Empresa, trabajador, new DateTime(ejercicio, 1, 1), new DateTime(ejercicio, 12, 1));
        List<AcumuladoIRPF> acumulados = acumuladoIRPFService.Obtener(trabajador.Empresa.Id, ejercicio).Where(x => x.Trabajador == trabajador).ToList();
        decimal percepciones = nominas.Sum(x => x.Bruto), retenciones = nominas.Sum(x => x.RetencionIRPF);
        decimal importadas = acumulados.Sum(x => x.Percepciones), retenidas = acumulados.Sum(x => x.Retenciones);
        var certificado = new DeclaracionTributaria("CERTIFICADO DE RETENCIONES E INGRESOS A CUENTA DEL IRPF - Ejercicio " + ejercicio,
            "Pagador: " + trabajador.Empresa.Empresa.NifCif + " " + trabajador.Empresa.Empresa.NombreEmpresa, "Perceptor: " + trabajador.NifCif + " " + trabajador.NombreCompleto);
        certificado.Casilla("01", "Percepciones (nóminas)", percepciones);
        certificado.Casilla("02", "Retenciones (nóminas)", retenciones);
        certificado.Casilla("03", "Percepciones (acumulado importado)", importadas);
        certificado.Casilla("04", "Retenciones (acumulado importado)", retenidas);
        certificado.Casilla("05", "Total percepciones", percepciones + importadas);
        certificado.Casilla("06", "Total retenciones", retenciones + retenidas);
        return certificado;
    }

    public Informe Retenciones(EmpresaLaboral empresa, int ejercicio, TipoPeriodoEnum periodo)
    {
        IList<Nomina> nominas = NominasTrimestre(empresa, ejercicio, periodo);
        var informe = new Informe("Listado de retenciones " + ejercicio + " " + Trimestre(periodo) + "T", "Código", "Trabajador", "NIF", "Percepciones", "Retenciones");
        foreach (IGrouping<Trabajador, Nomina> g in nominas.GroupBy(x => x.Trabajador))
            informe.Fila(g.Key.CodigoTrabajador, g.Key.NombreCompleto, g.Key.NifCif, g.Sum(x => x.Bruto), g.Sum(x => x.RetencionIRPF));
        informe.Fila("TOTAL", nominas.Select(x => x.Trabajador).Distinct().Count() + " perceptores", "", nominas.Sum(x => x.Bruto), nominas.Sum(x => x.RetencionIRPF));
        return informe;
    }

    /// <summary>
    /// The stored FIE of the company and month, else (or when forced) a new one from the month's
    /// payslips replacing it; null when the month has none.
    /// </summary>
    public FicheroFIE ObtenerFicheroFIE(EmpresaLaboral empresa, DateTime periodo, bool forzarProceso)
    {
        // Matches on the exact Periodo value passed in, while the payslips below are read for the
        // whole month of that date.
        FicheroFIE fichero = repositoryFactory.GetAll<FicheroFIE>().FirstOrDefault(x => x.Empresa.Id == empresa.Id && x.Periodo == periodo);
        if (fichero != null && !forzarProceso)
            return fichero;
        IList<Nomina> nominas = nominasService.ObtenerNominas(empresa, null, periodo, periodo);
        // Returns null before anything is removed or stored, so an earlier file stays in place
        // when the month has no payslips.
        if (nominas.Count == 0)
            return null;
        var documento = new DocumentoFIE(empresa.Empresa.NifCif, empresa.Empresa.NombreEmpresa, periodo);
        foreach (IGrouping<Trabajador, Nomina> g in nominas.GroupBy(x => x.Trabajador))
            documento.Trabajador(g.Last().Ficha?.DatosIdentificacion?.CentroTrabajo?.CuentasCotizacion.OrderByDescending(x => x.Anyo).FirstOrDefault(x => x.Anyo <= periodo.Year)?.Codigo,
                g.Key.NAF, g.Key.NifCif, g.Key.NombreCompleto, g.Sum(x => x.BaseCotizacion));
        // The earlier file is removed before the new one is added, so one file stays per company
        // and period, stamped with the time it was made.
        repositoryFactory.Remove(fichero);
        fichero = new FicheroFIE { Empresa = empresa, Periodo = periodo, Fecha = DateTime.Now, Data = documento.Render() };
        repositoryFactory.Add(fichero);
        return fichero;
    }

    /// <summary>
    /// Turns the enum's integer value into a quarter number by subtracting 3 and dividing by 3 with
    /// integer division. For example, a value of 6 gives 1.
    /// </summary>
    private static int Trimestre(TipoPeriodoEnum periodo) => ((int)periodo - 3) / 3;

    private IList<Nomina> NominasTrimestre(EmpresaLaboral empresa, int ejercicio, TipoPeriodoEnum periodo)
    {
        // The quarter number picks its first month. Quarter 1 starts in month 1, and AddMonths(2)
        // ends the span in month 3, which ObtenerNominas includes whole.
        var desde = new DateTime(ejercicio, Trimestre(periodo) * 3 - 2, 1);
        return nominasService.ObtenerNominas(empresa, null, desde, desde.AddMonths(2));
    }
}
