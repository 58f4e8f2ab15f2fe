/*
 * Serialized Contrato entry with Id, an integer Codigo and a Descripcion. DatosContratoListDto and
 * FichaListDto hold it as their Contrato.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro
{
    [DataContract]
    public class ContratoListDto : BaseListDto
    {
        public ContratoListDto()
        {
        }

        [DataMember]
        public int Codigo { get; set; }

        [DataMember]
        public string Descripcion { get; set; }

    }
}
