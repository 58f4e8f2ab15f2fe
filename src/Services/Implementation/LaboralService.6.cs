using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Core.Infraestructure.CrossCutting.Scope;
using Ralrolio.Evolution.Application.Dto.Empresas;
using Ralrolio.Evolution.Application.Dto;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Application.Dto.Maestros;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Enums.Contratos;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;
using Ralrolio.Evolution.Laboral.WCF.DataContract;
using System.Collections.Generic;
using System.ServiceModel;
using System;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    public partial class LaboralService
    {
        public PagaExtraDto GetPagaExtraConvenio(string codigoConvenio, string codigoPagaExtra)
        {
            throw new NotImplementedException();
        }

        public IList<ConceptoSalarialDto> GetConceptosSalarialesConvenio(string codigoConvenio)
        {
            throw new NotImplementedException();
        }

        public ConceptoSalarialDto GetConceptoSalarialConvenio(string codigoConvenio, int codigoConcepto)
        {
            throw new NotImplementedException();
        }

        public IList<CategoriaDto> GetCategoriasConvenio(string codigoConvenio, int anyo)
        {
            throw new NotImplementedException();
        }

        public CategoriaDto GetCategoriaConvenio(string codigoConvenio, int codigoCategoria, int anyo)
        {
            throw new NotImplementedException();
        }

        public EmpresaLaboralListDto GetEmpresaByCodigo(string codigoEmpresa)
        {
            throw new NotImplementedException();
        }

        public EmpresaLaboralListDto GetEmpresaByNifCif(string nifCif)
        {
            throw new NotImplementedException();
        }

        public IList<EmpresaLaboralListDto> GetEmpresas()
        {
            throw new NotImplementedException();
        }

        public IList<EmpresaLaboralListDto> GetEmpresasWithAccessByUser(string user)
        {
            throw new NotImplementedException();
        }

        public CentroListDto GetCentro(string codigoEmpresa, string codigoCentro)
        {
            throw new NotImplementedException();
        }

        public IList<ConvenioEmpresaListDto> GetConveniosEmpresa(string codigoEmpresa, string codigoCentro)
        {
            throw new NotImplementedException();
        }

        public ConvenioEmpresaDto GetConvenioEmpresaByCodigoSeguridadSocial(string codigoEmpresa, string codigoCentro, string codigoConvenioSeguridadSocial)
        {
            throw new NotImplementedException();
        }

        public ConvenioEmpresaDto GetConvenioEmpresaByCodigo(string codigoEmpresa, string codigoCentro, string codigoConvenio)
        {
            throw new NotImplementedException();
        }

        public IList<PagaExtraDto> GetPagasExtraConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio)
        {
            throw new NotImplementedException();
        }

        public PagaExtraDto GetPagaExtraConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, string codigoPagaExtra)
        {
            throw new NotImplementedException();
        }

        public IList<ConceptoSalarialDto> GetConceptosSalarialesConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio)
        {
            throw new NotImplementedException();
        }

        public ConceptoSalarialDto GetConceptoSalarialConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, int codigoConcepto)
        {
            throw new NotImplementedException();
        }

        public IList<CategoriaDto> GetCategoriasConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, int anyo)
        {
            throw new NotImplementedException();
        }

        public CategoriaDto GetCategoriaConvenioEmpresa(string codigoEmpresa, string codigoCentro, string codigoConvenio, int codigoCategoria, int anyo)
        {
            throw new NotImplementedException();
        }

        public IList<CalendarioListDto> GetCalendariosEmpresa(string codigoEmpresa, string codigoCentro)
        {
            throw new NotImplementedException();
        }

        public DatosCalendarioDto GetCalendarioEmpresa(string codigoEmpresa, string codigoCentro, int anyo)
        {
            throw new NotImplementedException();
        }

        public IList<DepartamentoDto> GetDepartamentos(string codigoEmpresa, string codigoCentro)
        {
            throw new NotImplementedException();
        }

        public DomicilioListDto GetDomicilioFiscalEmpresa(string codigoEmpresa)
        {
            throw new NotImplementedException();
        }

        public DomicilioListDto GetDomicilioSocialCentro(string codigoEmpresa, string codigoCentro)
        {
            throw new NotImplementedException();
        }

        public IList<CuentaBancoCentroListDto> GetCuentasBancariasCentro(string codigoEmpresa, string codigoCentro)
        {
            throw new NotImplementedException();
        }

        public IList<TarifaListDto> GetTarifas(string codigoEmpresa, string codigoCentro)
        {
            throw new NotImplementedException();
        }

        public void UpdateEmpresaLaboral(EmpresaLaboralListDto empresaLaboral)
        {
            throw new NotImplementedException();
        }

        public void UpdateDomicilioFiscalEmpresa(string codigoEmpresa, DomicilioListDto domicilio)
        {
            throw new NotImplementedException();
        }

        public DomicilioListDto SaveOrUpdateDomicilioSocialCentro(string codigoEmpresa, string codigoCentro, DomicilioListDto domicilio)
        {
            throw new NotImplementedException();
        }

        public DepartamentoDto SaveOrUpdateDepartamento(string codigoEmpresa, string codigoCentro, DepartamentoDto departamento)
        {
            throw new NotImplementedException();
        }

        public CuentaBancoCentroListDto SaveOrUpdateCuentaBancoCentro(string codigoEmpresa, string codigoCentro, CuentaBancoCentroListDto cuentaBanco)
        {
            throw new NotImplementedException();
        }

        public Guid SetCredentials(string username, string password)
        {
            throw new NotImplementedException();
        }
    }
}
