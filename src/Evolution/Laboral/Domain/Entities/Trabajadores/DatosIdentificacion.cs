/*
 * Identification data of a worker card: address, sex, work centre, collective agreement with its
 * category, and CNO code.
 */
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;

public class DatosIdentificacion : Entity
{
    public Domicilio Domicilio { get; set; }
    public TipoSexo Sexo { get; set; }
    public Centro CentroTrabajo { get; set; }
    /// <summary>
    /// SaveOrUpdateConceptoSalarialTrabajador and SaveOrUpdateVariacionConceptoSalarial look
    /// concept codes up in this agreement, and both throw a FaultException when it is null.
    /// </summary>
    public Convenio ConvenioColectivo { get; set; }
    public Categoria CategoriaConvenio { get; set; }
    public CodigoCNO CodigoCNO { get; set; }
}
