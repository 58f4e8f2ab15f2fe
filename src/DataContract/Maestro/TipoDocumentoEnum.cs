/*
 * Document kinds for serialization, in numbered groups: payroll documents and reports 0 to 11,
 * Contrato at 12, and a group from Plantilla at 40.
 */
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro
{
    [DataContractAttribute]
    public enum TipoDocumentoEnum
    {
        [EnumMember]Nomina,
        [EnumMember]PagaExtra,
        [EnumMember]Finiquito,

        [EnumMember]ResumenNomina,
        [EnumMember]DetalleNomina,
        [EnumMember]GastoPorDepartamento,
        [EnumMember]CuadroConceptoSalarial,
        [EnumMember]FicheroRemesa,
        [EnumMember]FIE,
        [EnumMember]ListadoModelo111,
        [EnumMember]CertificadoRetencionTrabajador,
        [EnumMember]ListadoRetenciones,

        /// <summary>
        /// Explicit 12 equals the value it would get after ListadoRetenciones at 11, keeping it
        /// fixed if members above change.
        /// </summary>
        [EnumMember]Contrato = 12,

        /// <summary>
        /// Jumps to 40; following members count up, so LLamamiento is 41 and
        /// MovimientoAfiliacionEliminacionBaja 48.
        /// </summary>
        [EnumMember]Plantilla = 40,
        [EnumMember]LLamamiento,
        [EnumMember]LLamamientoBaja,
        [EnumMember]CertificadoCese,
        [EnumMember]MovimientoAfiliacionAlta,
        [EnumMember]MovimientoAfiliacionBaja,
        [EnumMember]MovimientoAfiliacionModificacionAlta,
        [EnumMember]MovimientoAfiliacionEliminacionAlta,
        [EnumMember]MovimientoAfiliacionEliminacionBaja
    }
}
