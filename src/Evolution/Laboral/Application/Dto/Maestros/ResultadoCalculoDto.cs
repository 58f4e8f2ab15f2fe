using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Maestros;

/// <summary>
/// Outcome of a process over several rows: how many were applied and, for each one that failed,
/// its row and the reason.
/// </summary>
[DataContract]
public class ResultadoCalculoDto
{
    [DataMember]
    public int FilasAplicadas { get; set; }

    [DataMember]
    public IList<string> Errores { get; set; } = new List<string>();
}
