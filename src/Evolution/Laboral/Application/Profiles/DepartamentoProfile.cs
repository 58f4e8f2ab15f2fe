using Ralrolio.Core.Infraestructure.Adapter.AutoMapper;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

namespace Ralrolio.Evolution.Laboral.Application.Profiles;

/// <summary>
/// Maps a centre's department to its transfer object.
/// </summary>
public class DepartamentoProfile : EntityProfile
{
    protected override void Configure()
    {
        CreateMap<Departamento, DepartamentoDto>();
    }
}
