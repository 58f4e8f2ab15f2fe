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
        public DocumentoDto GetFicheroContratoOrLLamamientoFijoDiscontinuo(string codigoEmpresa, string codigoTrabajador, TipoComunicacionContratoEnum tipoComunicacion, bool indicadorIncorporacionActividad, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public DocumentoDto GetFicheroCertificadoEmpresaDesempleo(string codigoEmpresa, string codigoTrabajador, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public DocumentoDto GetFicheroAFIAltaBajaModificacionEliminacion(string codigoEmpresa, string codigoTrabajador, TipoMovimientoAFIEnum tipoMovAfi, AutorizadoSistemaRedListDto autorizadoSistemaRed, int? numeroFicha)
        {
            throw new NotImplementedException();
        }
    }
}
