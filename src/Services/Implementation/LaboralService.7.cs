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
        public TrabajadorListDto GetTrabajadorByCodigo(string codigoEmpresa, string codigoTrabajador, int? numeroFicha = null)
        {
            throw new NotImplementedException();
        }

        public TrabajadorListDto GetTrabajadorByNif(string nif)
        {
            throw new NotImplementedException();
        }

        public int GetTrabajadorId(string codigoEmpresa, string nif)
        {
            throw new NotImplementedException();
        }

        public IList<FichaListDto> GetFichasTrabajador(string codigoEmpresa, string codigoTrabajador)
        {
            throw new NotImplementedException();
        }

        public FichaListDto GetFichaDelPeriodo(string codigoEmpresa, string codigoTrabajador, DateTime fechaInicio, DateTime fechaFin)
        {
            throw new NotImplementedException();
        }

        public FichaListDto GetUltimaFichaTrabajador(string codigoEmpresa, string codigoTrabajador)
        {
            throw new NotImplementedException();
        }

        public FichaListDto GetFichaTrabajador(string codigoEmpresa, string codigoTrabajador, int numeroFicha)
        {
            throw new NotImplementedException();
        }

        public IList<TrabajadorListDto> GetTrabajadores()
        {
            throw new NotImplementedException();
        }

        public IList<TrabajadorListDto> GetTrabajadoresByCodigoEmpresa(string codigoEmpresa)
        {
            throw new NotImplementedException();
        }

        public IList<CuentaBancoTrabajadorListDto> GetCuentasBancariasTrabajador(string codigoEmpresa, string codigoTrabajador, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public CuentaBancoTrabajadorListDto SaveOrUpdateCuentaBancoTrabajador(string codigoEmpresa, string codigoTrabajador, CuentaBancoTrabajadorListDto cuenta, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public void RemoveCuentaBancoTrabajador(string codigoEmpresa, string codigoTrabajador, CuentaBancoTrabajadorListDto cuenta)
        {
            throw new NotImplementedException();
        }

        public IList<DepartamentoAsociadoDto> GetDepartamentosTrabajador(string codigoEmpresa, string codigoTrabajador, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public DepartamentoAsociadoDto SaveOrUpdateDepartamentoTrabajador(string codigoEmpresa, string codigoTrabajador, DepartamentoAsociadoDto departamento, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public void RemoveDepartamentoTrabajador(string codigoEmpresa, string codigoTrabajador, DepartamentoAsociadoDto departamento)
        {
            throw new NotImplementedException();
        }

        public void ModifyHorasJornadaLaboral(string codigoEmpresa, string codigoTrabajador, DiaSemanaEnum diaSemana, decimal horas, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public void ModifyTipoDiaPresenciaJornadaLaboral(string codigoEmpresa, string codigoTrabajador, DiaSemanaEnum diaSemana, TipoDiaPresencia tipoDia, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public void ModifyCoeficienteTiempoParcial(string codigoEmpresa, string codigoTrabajador, decimal? coeficiente, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public TrabajadorListDto SaveOrUpdateTrabajador(TrabajadorListDto trabajadorListDto, DatosIRPFListDto datosIRPFListDto, DatosIdentificacionListDto datosIdentificacionListDto, DatosContratoListDto datosContratoListDto, DatosConceptosSalarialesTrabajadorListDto datosConceptosSalarialesTrabajadorListDto, IList<PagaExtraTrabajadorListDto> pagasExtraListDto, FormasPagoListDto formasPagoListDto)
        {
            throw new NotImplementedException();
        }

        public TrabajadorListDto CloneFicha(string codigoEmpresa, string codigoTrabajador, DateTime fechaBajaFichaAnterior, DateTime fechaAltaNuevaFicha, RazonDuplicacionEnum motivoDuplicacion)
        {
            throw new NotImplementedException();
        }

        public TrabajadorListDto CloneFichaByCambioCondicionesContratacion(string codigoEmpresa, string codigoTrabajador, DateTime fechaAltaNuevaFicha, int? codigoCategoria, int? codigoContrato, int? tarifa, int? coeficienteParcialidad)
        {
            throw new NotImplementedException();
        }

        public void DeleteUltimaFicha(string codigoEmpresa, string codigoTrabajador)
        {
            throw new NotImplementedException();
        }

        public void DeleteTrabajador(string codigoEmpresa, string codigoTrabajador)
        {
            throw new NotImplementedException();
        }
    }
}
