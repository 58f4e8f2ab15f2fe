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
        public IList<TipoPlantillaTrasapasoEnum> GetTiposPlantillaTraspaso()
        {
            throw new NotImplementedException();
        }

        public DocumentoDto GetPlantillaTraspaso(TipoPlantillaTrasapasoEnum tipoPlantilla)
        {
            throw new NotImplementedException();
        }

        public void ImportPlantillaTraspaso(byte[] data, string extension, TipoPlantillaTrasapasoEnum plantilla)
        {
            throw new NotImplementedException();
        }

        public IList<PlantillaVariacionListDto> GetTiposPlantillasVariacion()
        {
            throw new NotImplementedException();
        }

        public DocumentoDto GetPlantillaVariacion(string CodigoPlantillaVariacion, string codigoEmpresa, DateTime periodo)
        {
            throw new NotImplementedException();
        }

        public ResultadoCalculoDto ImportPlantillaVariacion(byte[] data, string extension, String codigoPlantillaVariacion)
        {
            throw new NotImplementedException();
        }
    }
}
