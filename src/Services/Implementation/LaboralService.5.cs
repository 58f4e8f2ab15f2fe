using System;
using System.Collections.Generic;
using System.Linq;
using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Core.Infraestructure.CrossCutting.Scope;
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
    }
}
