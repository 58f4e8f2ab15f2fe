using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Core.Infraestructure.CrossCutting.Scope;
using Ralrolio.Evolution.Laboral.WCF.Services.Interface;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    /// <summary>
    /// Class LaboralService.
    /// </summary>
    public partial class LaboralService : ILaboralService, IDbContextScoped, ITransientDependency, ILifetimeDependency
    {
    }
}
