/*
 * Contract fetching one RalrolioUser by id, or listing all of them.
 */
using System.Collections.Generic;
using Ralrolio.Evolution.Domain.Entities.Authentication;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Maestros;

public interface IRalrolioUserService
{
    RalrolioUser Get(int id);
    IEnumerable<RalrolioUser> GetAll();
}
