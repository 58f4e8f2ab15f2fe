/*
 * Holds one session's Guid Id, UserName and Fecha timestamp.
 */
using System;

namespace Ralrolio.Evolution.Application.Helpers;

public class SessionInformation
{
    public Guid Id { get; set; }
    public string UserName { get; set; }
    public DateTime Fecha { get; set; }
}
