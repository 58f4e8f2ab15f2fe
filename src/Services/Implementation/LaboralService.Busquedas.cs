using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Core.Infraestructure.CrossCutting.Scope;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.WCF.Services.Interface;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    /// <summary>
    /// Class LaboralService.
    /// </summary>
    public partial class LaboralService : ILaboralService, ILaboralWCFService, IDbContextScoped, ITransientDependency, ILifetimeDependency
    {
        /// <summary>
        /// The cards of the worker of the given card that are in force at some day of the period.
        /// </summary>
        private IEnumerable<Ficha> ObtenerFichasPeriodo(int fichaId, DateTime desde, DateTime hasta)
        {
            Ficha ficha = TrabajadorService.ObtenerFicha(fichaId);
            return ficha.Trabajador.Fichas.Where(x => x.FechaAlta <= hasta && (x.FechaBaja == null || x.FechaBaja >= desde)).OrderBy(x => x.Numero);
        }

        /// <summary>
        /// The company with that code; an unknown code is a fault for the client.
        /// </summary>
        private EmpresaLaboral ObtenerEmpresaLaboral(string codigoEmpresa)
        {
            EmpresaLaboral empresa = RepositoryFactory.GetAll(RelationsEmpresa).FirstOrDefault(x => x.Empresa.Codigo == codigoEmpresa);
            if (empresa == null)
                throw new FaultException(string.Format("No existe la empresa {0}", codigoEmpresa));
            return empresa;
        }

        /// <summary>
        /// The centre of the company with that code, the main one included; an unknown code is a fault.
        /// </summary>
        private Centro ObtenerCentro(EmpresaLaboral empresa, string codigoCentro)
        {
            Centro centro = empresa.Centros.Concat(new[] { empresa.MainCentro }).FirstOrDefault(x => x != null && x.Codigo == codigoCentro);
            if (centro == null)
                throw new FaultException(string.Format("No existe el centro {0} en la empresa {1}", codigoCentro, empresa.Empresa.Codigo));
            return centro;
        }

        /// <summary>
        /// The worker with that code in the company with that code; an unknown one is a fault.
        /// </summary>
        private Trabajador ObtenerTrabajadorEmpresa(string codigoEmpresa, string codigoTrabajador)
        {
            EmpresaLaboral empresa = ObtenerEmpresaLaboral(codigoEmpresa);
            Trabajador trabajador = RepositoryFactory.GetAll(RelationsTrabajador).FirstOrDefault(x => x.Empresa == empresa && x.CodigoTrabajador == codigoTrabajador);
            if (trabajador == null)
                throw new FaultException(string.Format("No existe el trabajador {0} en la empresa {1}", codigoTrabajador, codigoEmpresa));
            return trabajador;
        }

        /// <summary>
        /// The worker's card with that number, or the last one when no number is given; an unknown
        /// number is a fault.
        /// </summary>
        private Ficha ObtenerFichaTrabajador(Trabajador trabajador, int? numeroFicha)
        {
            Ficha ficha = numeroFicha.HasValue
                ? trabajador.Fichas.FirstOrDefault(x => x.Numero == numeroFicha.Value)
                : trabajador.Fichas.OrderByDescending(x => x.Numero).FirstOrDefault();
            if (ficha == null)
                throw new FaultException(string.Format("El trabajador {0} no tiene la ficha {1}", trabajador.CodigoTrabajador, numeroFicha));
            return ficha;
        }
    }
}
