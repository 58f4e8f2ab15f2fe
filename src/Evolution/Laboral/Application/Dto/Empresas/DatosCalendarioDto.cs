/*
 * Serialisable trio of integer counts: DiasTrabajables, DiasTrabajablesAnterior and
 * DiasTrabajablesConvenio, each 0 by default.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.Application.Dto.Empresas;

[DataContract]
public class DatosCalendarioDto
{
    [DataMember]
    public int DiasTrabajables { get; set; }
    [DataMember]
    public int DiasTrabajablesAnterior { get; set; }
    [DataMember]
    public int DiasTrabajablesConvenio { get; set; }
}
