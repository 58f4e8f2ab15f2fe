/*
 * Movement kinds numbered Alta 0 to EliminacionBaja 4, unlike the matching TipoDocumentoEnum
 * members at 44 to 48.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro
{
    [DataContractAttribute]
    public enum TipoMovimientoAFIEnum
    {
        [EnumMember]Alta,
        [EnumMember]Baja,
        [EnumMember]Modificacion,
        [EnumMember]EliminacionAlta,
        [EnumMember]EliminacionBaja
    }
}
