using System;
using System.Linq;
using Ficheros.Contratos;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Contratos;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Certificados;
using Ralrolio.Evolution.Laboral.Domain.Entities.Nominas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Certificados;

/// <summary>
/// The unemployment certificate of a closed card: the days from its start to its leave date and,
/// per month, the card's days and the contribution bases of its stored payslips and settlements
/// (extra pays are prorated into the monthly bases, so they are not listed).
/// </summary>
public class CertificadoEmpresaService : ICertificadoEmpresaService
{
    private readonly IRepositoryFactory repositoryFactory;

    public CertificadoEmpresaService(IRepositoryFactory repositoryFactory)
    {
        this.repositoryFactory = repositoryFactory;
    }

    public CertificadoEmpresa ObtenerCertificadoCese(Ficha ficha)
    {
        Trabajador trabajador = ficha.Trabajador;
        DateTime alta = ficha.FechaAlta.Date, baja = ficha.FechaBaja.Value.Date;
        var certificado = new CertificadoEmpresa
        {
            NifCifEmpresa = trabajador.Empresa.Empresa.NifCif,
            RazonSocial = trabajador.Empresa.Empresa.NombreEmpresa,
            CuentaCotizacion = ficha.CuentaCotizacion(baja),
            NifTrabajador = trabajador.NifCif,
            NAF = trabajador.NAF,
            NombreCompleto = trabajador.NombreCompleto,
            CodigoContrato = ficha.DatosContrato.Contrato?.Codigo,
            CoeficienteParcialidad = ficha.DatosContrato.CoeficienteTiempoParcial,
            GrupoCotizacion = ficha.DatosContrato.Tarifa,
            FechaInicio = alta,
            FechaCese = baja,
            DiasTrabajados = (baja - alta).Days + 1
        };
        var meses = repositoryFactory.GetAll<Nomina>().Where(x => x.Ficha == ficha && x.Tipo != TipoNomina.PagaExtra)
            .GroupBy(x => x.Periodo).OrderBy(x => x.Key);
        foreach (var mes in meses)
        {
            DateTime desde = mes.Key > alta ? mes.Key : alta, fin = mes.Key.AddMonths(1).AddDays(-1), hasta = fin < baja ? fin : baja;
            certificado.Bases.Add((mes.Key, (hasta - desde).Days + 1, mes.Sum(x => x.BaseCotizacion)));
        }
        certificado.TotalBases = certificado.Bases.Sum(x => x.Base);
        return certificado;
    }
}
