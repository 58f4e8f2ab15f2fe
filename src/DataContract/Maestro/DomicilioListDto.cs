/*
 * Serialized address made of a nested TipoVia, the street name and the number parts Numero,
 * Escalera, Piso and Puerta as strings, nested Provincia and Poblacion contracts, a CodigoPostal,
 * and Email, Telefono and Movil.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;

[DataContract]
public class DomicilioListDto : BaseListDto
{
    public DomicilioListDto()
    {
    }

    [DataMember]
    public TipoViaListDto TipoVia { get; set; }

    [DataMember]
    public string NombreVia { get; set; }

    [DataMember]
    public string Numero { get; set; }

    [DataMember]
    public string Escalera { get; set; }

    [DataMember]
    public string Piso { get; set; }

    [DataMember]
    public string Puerta { get; set; }

    [DataMember]
    public ProvinciaListDto Provincia { get; set; }

    /// <summary>
    /// PoblacionListDto carries its own Provincia, so an address can hold a province twice. Nothing
    /// in this class keeps the two values in step.
    /// </summary>
    [DataMember]
    public PoblacionListDto Poblacion { get; set; }

    [DataMember]
    public string CodigoPostal { get; set; }

    [DataMember]
    public string Email { get; set; }

    [DataMember]
    public string Telefono { get; set; }

    [DataMember]
    public string Movil { get; set; }
}
