/*
 * Template kinds, AltaEmpresas 0 to AcumuladoIRPF 3; EnumMember without Value serializes member
 * names, so renaming breaks clients.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract
{
    [DataContractAttribute]
    public enum TipoPlantillaTrasapasoEnum
    {
        [EnumMember]AltaEmpresas,
        [EnumMember]AltaTrabajadores,
        [EnumMember]DatosEconomicosTrabajadores,
        [EnumMember]AcumuladoIRPF
    }
}
