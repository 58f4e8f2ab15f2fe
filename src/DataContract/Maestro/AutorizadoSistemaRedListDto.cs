/*
 * Serialized record with Id, ClaveAutorizacion, NombreTitularAutorizacion and two directory paths
 * as plain strings, DirectorioInstalacionSiltra and DirectorioFicherosAfi. It uses a block-scoped
 * namespace, unlike most sibling contracts.
 */
using Ralrolio.Evolution.Laboral.WCF.DataContract.Base;
using System.Runtime.Serialization;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro
{
    [DataContract]
    public class AutorizadoSistemaRedListDto : BaseListDto
    {
        public AutorizadoSistemaRedListDto()
        {
        }

        [DataMember]
        public string ClaveAutorizacion { get; set; }

        [DataMember]
        public string NombreTitularAutorizacion { get; set; }

        [DataMember]
        public string DirectorioInstalacionSiltra { get; set; }

        [DataMember]
        public string DirectorioFicherosAfi { get; set; }

    }
}
