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
        public IList<DocumentoDto> CalculateNominas(string codigoEmpresa, DateTime periodo, bool recalcularPagas = false, int? numDiasAntesCalculoPagaExtra = 0)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> CalculateNominas(string codigoEmpresa, DateTime periodoIni, DateTime periodoFin, bool recalcularPagas = false, int? numDiasAntesCalculoPagaExtra = 0)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> CalculateNominaByCodigoTrabajador(string codigoEmpresa, string codigoTrabajador, DateTime periodo, bool recalcularPagas = false, int? numDiasAntesCalculoPagaExtra = 0)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> CalculateNominaByCodigoTrabajador(string codigoEmpresa, string codigoTrabajador, DateTime periodoIni, DateTime periodoFin, bool recalcularPagas = false, int? numDiasAntesCalculoPagaExtra = 0)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> GetNominas(string codigoEmpresa, DateTime periodo)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> GetNominas(string codigoEmpresa, DateTime periodoIni, DateTime periodoFin)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> GetNomina(string codigoEmpresa, string codigoTrabajador, DateTime periodo)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> GetNomina(string codigoEmpresa, string codigoTrabajador, DateTime periodoIni, DateTime periodoFin)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> CalculateNominasDelMes(string codigoEmpresa, DateTime periodo)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> CalculateNominas(string codigoEmpresa, DateTime periodoIni, DateTime periodoFin)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> CalculateNominaByCodigoTrabajadorDelMes(string codigoEmpresa, string codigoTrabajador, DateTime periodo)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> CalculateNominaByCodigoTrabajador(string codigoEmpresa, string codigoTrabajador, DateTime periodoIni, DateTime periodoFin)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> CalculatePagasExtraDelMes(string codigoEmpresa, DateTime periodo, int numDiasAntesCobro)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> CalculatePagasExtra(string codigoEmpresa, DateTime periodoIni, DateTime periodoFin, int numDiasAntesCobro)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> CalculatePagaExtraByCodigoTrabajadorDelMes(string codigoEmpresa, string codigoTrabajador, DateTime periodo, int numDiasAntesCobro)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> CalculatePagaExtraByCodigoTrabajador(string codigoEmpresa, string codigoTrabajador, DateTime periodoIni, DateTime periodoFin, int numDiasAntesCobro)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> GetNominasDelMes(string codigoEmpresa, DateTime periodo)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> GetNominaDelMes(string codigoEmpresa, string codigoTrabajador, DateTime periodo)
        {
            throw new NotImplementedException();
        }
    }
}
