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
        public DocumentoDto GetListadoResumenNomina(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito)
        {
            throw new NotImplementedException();
        }

        public DocumentoDto GetListadoDetalleNomina(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito)
        {
            throw new NotImplementedException();
        }

        public DocumentoDto GetListadoGastosDepartamentos(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito)
        {
            throw new NotImplementedException();
        }

        public DocumentoDto GetListadoCuadroConceptosSalariales(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito)
        {
            throw new NotImplementedException();
        }

        public DocumentoDto GetListadoModelo111(string codigoEmpresa, int ejercicio, TipoPeriodoEnum periodo)
        {
            throw new NotImplementedException();
        }

        public DocumentoDto GetCertificadoRetencionTrabajador(string codigoEmpresa, string codigoTrabajador, int ejercicio)
        {
            throw new NotImplementedException();
        }

        public DocumentoDto GetListadoRetenciones(string codigoEmpresa, int ejercicio, TipoPeriodoEnum periodo)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> GetFicheroRemesa(DateTime periodo, string codigoEmpresa, bool incluirNomina, bool incluirPagaExtra, bool incluirFiniquito)
        {
            throw new NotImplementedException();
        }

        public void RemoveRemesa(int remesaId)
        {
            throw new NotImplementedException();
        }

        public IList<DocumentoDto> ProcesarFicherosFIE(DateTime periodo, IList<string> codigosEmpresas, bool forzarProceso)
        {
            throw new NotImplementedException();
        }
    }
}
