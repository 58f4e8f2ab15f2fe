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
        public IList<ConceptoSalarialTrabajadorDto> GetConceptosSalarialesTrabajador(string codigoEmpresa, string codigoTrabajador, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public ConceptoSalarialTrabajadorDto GetConceptoSalarialesTrabajador(string codigoEmpresa, string codigoTrabajador, int codigoConceptoSalarial, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public IList<VariacionBaseDto> GetVariacionesTrabajador(string codigoEmpresa, string codigoTrabajador, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public IList<VariacionBaseDto> GetVariacionesTrabajadorByPeriodo(string codigoEmpresa, string codigoTrabajador, DateTime fechaInicio, DateTime fechaFin)
        {
            throw new NotImplementedException();
        }

        public void ModifyImporteConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, int codigoConceptoSalarial, decimal importe, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public void AnyadirConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, int codigoConceptoSalarial, ClaveCalculoConceptoSalarial claveCalculoConceptoSalarial, decimal importe, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public void RemoveConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, int codigoConceptoSalarial, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public ConceptoSalarialTrabajadorDto SaveOrUpdateConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, ConceptoSalarialTrabajadorDto concepto, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public void AnyadirVariacionConceptoSalarial(string codigoEmpresa, string codigoTrabajador, DateTime periodo, int codigoConceptoSalarial, ClaveCalculoConceptoSalarial claveCalculoConceptoSalarial, decimal? importe, decimal? unidades, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public void RemoveVariacionConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, DateTime periodo, int codigoConceptoSalarial, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public VariacionConceptoSalarialTrabajadorDto SaveOrUpdateVariacionConceptoSalarial(string codigoEmpresa, string codigoTrabajador, VariacionConceptoSalarialTrabajadorDto variacionConceptoSalarial, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public void AnyadirVariacionDiaHora(string codigoEmpresa, string codigoTrabajador, DateTime periodo, TipoDiaYHoraEnum tipo, IList<DiaVariacionDto> dias, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public void RemoveVariacionConceptoDiaHora(string codigoEmpresa, string codigoTrabajador, DateTime periodo, TipoDiaYHoraEnum tipo, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public VariacionDiaYHoraDto SaveOrUpdateVariacionDiaHora(string codigoEmpresa, string codigoTrabajador, VariacionDiaYHoraDto variacionDiaHora, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public void AnyadirVariacionIT(string codigoEmpresa, string codigoTrabajador, DateTime periodo, TipoSituacionPeriodoEnum tipo, DateTime fechaBaja, DateTime? fechaAlta, bool recaida, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public void RemoveVariacionIT(string codigoEmpresa, string codigoTrabajador, DateTime periodo, TipoSituacionPeriodoEnum tipo, DateTime fechaBaja, int? numeroFicha)
        {
            throw new NotImplementedException();
        }

        public VariacionPeriodoITDto SaveOrUpdateVariacionIT(string codigoEmpresa, string codigoTrabajador, VariacionPeriodoITDto variacionPeriodoIT, int? numeroFicha)
        {
            throw new NotImplementedException();
        }
    }
}
