/*
 * Serialized extra pay entry of a worker: a string Codigo with three optional settings, a
 * DistribucionPagasExtra, an ImporteFijo amount and a ClaveCalculo. Each setting is nullable, so
 * an unset value travels as null rather than as an enum zero or 0.
 */
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.PagasExtra;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;

[DataContract]
public class PagaExtraTrabajadorListDto : BaseListDto
{
    public PagaExtraTrabajadorListDto()
    {
    }

    [DataMember]
    public string Codigo { get; set; }

    [DataMember]
    public DistribucionPagasExtra? DistribucionPagasExtra { get; set; }

    [DataMember]
    public decimal? ImporteFijo { get; set; }

    [DataMember]
    public ClaveCalculo? ClaveCalculo { get; set; }
}
