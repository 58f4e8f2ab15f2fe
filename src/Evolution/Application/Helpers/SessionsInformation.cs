/*
 * Holds one process-wide, settable list of sessions; it is null until assigned.
 */
using System.Collections.Generic;

namespace Ralrolio.Evolution.Application.Helpers;

public static class SessionsInformation
{
    public static IList<SessionInformation> Sessions { get; set; }
}
