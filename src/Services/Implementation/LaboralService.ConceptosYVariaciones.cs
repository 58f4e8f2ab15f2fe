/*
 * Reads and edits a worker card's salary concepts and its three kinds of monthly variations:
 * concept variations, day and hour variations, and incidences. Every public operation first
 * locates the card through FichaDe. It fails with a FaultException carrying a Spanish message when
 * something is missing or repeated, and otherwise changes the card's collections in place: new
 * entities go through Nuevo before being added, and removed ones are also handed to
 * RepositoryFactory.Remove. Each Anyadir operation only builds a DTO and calls the matching
 * SaveOrUpdate, so the checks live in one place, and periods are matched by month through
 * PrimerDiaMes.
 */
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones.DiaYHora;
using Ralrolio.Evolution.Laboral.Application.Dto.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Variaciones;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    public partial class LaboralService
    {
        #region Conceptos salariales del trabajador

        /// <summary>
        /// Ordered by the master concept's code; a card with no concept data yields an empty list,
        /// though ConceptosFicha attaches an empty container to it along the way.
        /// </summary>
        public IList<ConceptoSalarialTrabajadorDto> GetConceptosSalarialesTrabajador(string codigoEmpresa, string codigoTrabajador, int? numeroFicha)
        {
            return ConceptosFicha(FichaDe(codigoEmpresa, codigoTrabajador, numeroFicha))
                .OrderBy(x => x.ConceptoSalarialMaestro.Codigo).Select(ConceptoDto).ToList();
        }

        /// <summary>
        /// Throws a FaultException naming the code and the card number when the card lacks that
        /// concept.
        /// </summary>
        public ConceptoSalarialTrabajadorDto GetConceptoSalarialesTrabajador(string codigoEmpresa, string codigoTrabajador, int codigoConceptoSalarial, int? numeroFicha)
        {
            return ConceptoDto(ConceptoTrabajador(FichaDe(codigoEmpresa, codigoTrabajador, numeroFicha), codigoConceptoSalarial));
        }

        /// <summary>
        /// Changes only the amount; the calculation key and BrutoNetoTrabajador stay as they were,
        /// and no agreement or duplicate check runs.
        /// </summary>
        public void ModifyImporteConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, int codigoConceptoSalarial, decimal importe, int? numeroFicha)
        {
            ConceptoTrabajador(FichaDe(codigoEmpresa, codigoTrabajador, numeroFicha), codigoConceptoSalarial).ImporteInformado = importe;
        }

        /// <summary>
        /// The DTO carries no Id, so it takes the new-concept path of
        /// SaveOrUpdateConceptoSalarialTrabajador with all its checks, and BrutoNetoTrabajador gets
        /// the DTO's default.
        /// </summary>
        public void AnyadirConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, int codigoConceptoSalarial, ClaveCalculoConceptoSalarial claveCalculoConceptoSalarial, decimal importe, int? numeroFicha)
        {
            SaveOrUpdateConceptoSalarialTrabajador(codigoEmpresa, codigoTrabajador,
                new ConceptoSalarialTrabajadorDto { Codigo = codigoConceptoSalarial, ClaveCalculo = claveCalculoConceptoSalarial, Importe = importe }, numeroFicha);
        }

        /// <summary>
        /// Takes the concept off the card, and off the concepts it was associated with.
        /// </summary>
        public void RemoveConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, int codigoConceptoSalarial, int? numeroFicha)
        {
            Ficha ficha = FichaDe(codigoEmpresa, codigoTrabajador, numeroFicha);
            // Looked up before any change, so a missing code throws while the card is still
            // untouched.
            ConceptoSalarialTrabajador concepto = ConceptoTrabajador(ficha, codigoConceptoSalarial);
            ICollection<ConceptoSalarialTrabajador> conceptos = ConceptosFicha(ficha);
            conceptos.Remove(concepto);
            // Runs after the removal and only over the remaining concepts, so none of them keeps
            // the removed concept in its ConceptosAsociados.
            foreach (ConceptoSalarialTrabajador otro in conceptos)
                otro.ConceptosAsociados.Remove(concepto);
            RepositoryFactory.Remove(concepto);
        }

        /// <summary>
        /// A new concept (Id &lt;= 0) is added to the card; otherwise the card's concept with that Id
        /// is changed. The code must name a concept of the card's agreement, once per card.
        /// </summary>
        public ConceptoSalarialTrabajadorDto SaveOrUpdateConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, ConceptoSalarialTrabajadorDto concepto, int? numeroFicha)
        {
            if (concepto == null)
                throw new FaultException("Faltan los datos del concepto salarial");
            Ficha ficha = FichaDe(codigoEmpresa, codigoTrabajador, numeroFicha);
            ICollection<ConceptoSalarialTrabajador> conceptos = ConceptosFicha(ficha);
            // An existing concept must belong to this card: an Id found only on another card
            // throws instead of editing that card.
            ConceptoSalarialTrabajador entidad = concepto.IsNew
                ? new ConceptoSalarialTrabajador()
                : conceptos.FirstOrDefault(x => x.Id == concepto.Id)
                  ?? throw new FaultException(string.Format("La ficha no tiene el concepto salarial con Id {0}", concepto.Id));
            // Resolved against the card's agreement, so a code outside it throws before anything
            // changes.
            ConceptoSalarial maestro = ConceptoConvenio(ficha, concepto.Codigo);
            // Skips the entity itself, so re-saving a concept under its own code passes; for
            // example, with code 100 on the card as Id 5, saving Id 5 with code 100 succeeds,
            // while a new concept with code 100 throws.
            if (conceptos.Any(x => x != entidad && x.ConceptoSalarialMaestro == maestro))
                throw new FaultException(string.Format("El trabajador ya tiene el concepto salarial {0}", concepto.Codigo));

            entidad.ConceptoSalarialMaestro = maestro;
            entidad.ImporteInformado = concepto.Importe;
            // Falls back in order to the DTO's key, then the entity's current key, then
            // ImporteFijo; a new concept sent without a key therefore gets ImporteFijo, and an
            // edit without a key keeps its old one.
            entidad.ClaveCalculo = concepto.ClaveCalculo ?? entidad.ClaveCalculo ?? ClaveCalculoConceptoSalarial.ImporteFijo;
            entidad.BrutoNetoTrabajador = concepto.BrutoNetoTrabajador;
            // Added only after every check has passed, so a rejected new concept never enters the
            // collection.
            if (concepto.IsNew)
                conceptos.Add(Nuevo(entidad));
            return ConceptoDto(entidad);
        }

        private Ficha FichaDe(string codigoEmpresa, string codigoTrabajador, int? numeroFicha)
        {
            return ObtenerFichaTrabajador(ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador), numeroFicha);
        }

        /// <summary>
        /// When the card has none, creates and stores an empty DatosConceptosSalarialesTrabajador;
        /// the assignment inside ?? evaluates to that new object, and its list is returned.
        /// </summary>
        private ICollection<ConceptoSalarialTrabajador> ConceptosFicha(Ficha ficha)
        {
            return (ficha.DatosConceptosSalariales ?? (ficha.DatosConceptosSalariales = Nuevo(new DatosConceptosSalarialesTrabajador()))).ConceptosSalarialesTrabajador;
        }

        /// <summary>
        /// Matches on the master concept's code and takes the first match;
        /// SaveOrUpdateConceptoSalarialTrabajador keeps codes unique per card.
        /// </summary>
        private ConceptoSalarialTrabajador ConceptoTrabajador(Ficha ficha, int codigo)
        {
            return ConceptosFicha(ficha).FirstOrDefault(x => x.ConceptoSalarialMaestro.Codigo == codigo)
                ?? throw new FaultException(string.Format("El trabajador no tiene el concepto salarial {0} en la ficha {1}", codigo, ficha.Numero));
        }

        /// <summary>
        /// With no agreement on the card the lookup is skipped and the fault is thrown, with the
        /// agreement code left blank in the message because string.Format prints null as empty.
        /// </summary>
        private static ConceptoSalarial ConceptoConvenio(Ficha ficha, int codigo)
        {
            Convenio convenio = ficha.DatosIdentificacion?.ConvenioColectivo;
            return convenio?.ConceptosSalariales.FirstOrDefault(x => x.Codigo == codigo)
                ?? throw new FaultException(string.Format("El concepto salarial {0} no está en el convenio {1}", codigo, convenio?.Codigo));
        }

        private static ConceptoSalarialTrabajadorDto ConceptoDto(ConceptoSalarialTrabajador concepto)
        {
            return new ConceptoSalarialTrabajadorDto
            {
                Id = concepto.Id, Codigo = concepto.ConceptoSalarialMaestro.Codigo, Descripcion = concepto.ConceptoSalarialMaestro.Descripcion,
                Importe = concepto.ImporteInformado, ClaveCalculo = concepto.ClaveCalculo, BrutoNetoTrabajador = concepto.BrutoNetoTrabajador
            };
        }

        #endregion

        #region Variaciones

        public IList<VariacionBaseDto> GetVariacionesTrabajador(string codigoEmpresa, string codigoTrabajador, int? numeroFicha)
        {
            return VariacionesBinder.ToDtos(FichaDe(codigoEmpresa, codigoTrabajador, numeroFicha));
        }

        /// <summary>
        /// The variations of every card of the worker whose month lies from the month of fechaInicio
        /// to fechaFin.
        /// </summary>
        public IList<VariacionBaseDto> GetVariacionesTrabajadorByPeriodo(string codigoEmpresa, string codigoTrabajador, DateTime fechaInicio, DateTime fechaFin)
        {
            Trabajador trabajador = ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            // Only the start is rounded down to the 1st of its month, so a fechaInicio on the 20th
            // still includes that month's period dated the 1st; fechaFin is used as given, so a
            // period dated the 1st of fechaFin's month passes whenever fechaFin is that day or
            // later.
            DateTime desde = PrimerDiaMes(fechaInicio);
            // Maps every card's variations in card-number order and filters the DTOs afterwards,
            // so all variations are mapped even when few fall in range.
            return trabajador.Fichas.OrderBy(x => x.Numero).SelectMany(x => VariacionesBinder.ToDtos(x))
                .Where(x => x.Periodo >= desde && x.Periodo <= fechaFin).ToList();
        }

        public void AnyadirVariacionConceptoSalarial(string codigoEmpresa, string codigoTrabajador, DateTime periodo, int codigoConceptoSalarial, ClaveCalculoConceptoSalarial claveCalculoConceptoSalarial, decimal? importe, decimal? unidades, int? numeroFicha)
        {
            SaveOrUpdateVariacionConceptoSalarial(codigoEmpresa, codigoTrabajador, new VariacionConceptoSalarialTrabajadorDto
            {
                Periodo = periodo, CodigoConceptoSalarial = codigoConceptoSalarial, ClaveCalculo = claveCalculoConceptoSalarial, Importe = importe, Unidades = unidades
            }, numeroFicha);
        }

        public void RemoveVariacionConceptoSalarialTrabajador(string codigoEmpresa, string codigoTrabajador, DateTime periodo, int codigoConceptoSalarial, int? numeroFicha)
        {
            Ficha ficha = FichaDe(codigoEmpresa, codigoTrabajador, numeroFicha);
            // The period is rounded to the 1st of its month before comparing, so any day of the
            // month finds that month's variation; when none matches, it throws.
            VariacionConceptoSalarial variacion = Existente(ficha.VariacionesConceptoSalarial
                .FirstOrDefault(x => x.Periodo == PrimerDiaMes(periodo) && x.ConceptoSalarial.Codigo == codigoConceptoSalarial));
            ficha.VariacionesConceptoSalarial.Remove(variacion);
            RepositoryFactory.Remove(variacion);
        }

        /// <summary>
        /// One variation per concept and month.
        /// </summary>
        public VariacionConceptoSalarialTrabajadorDto SaveOrUpdateVariacionConceptoSalarial(string codigoEmpresa, string codigoTrabajador, VariacionConceptoSalarialTrabajadorDto variacionConceptoSalarial, int? numeroFicha)
        {
            VariacionConceptoSalarialTrabajadorDto dto = variacionConceptoSalarial ?? throw new FaultException("Faltan los datos de la variación");
            Ficha ficha = FichaDe(codigoEmpresa, codigoTrabajador, numeroFicha);
            // Looked up before the variation, so a code outside the card's agreement throws even
            // when editing an existing variation.
            ConceptoSalarial concepto = ConceptoConvenio(ficha, dto.CodigoConceptoSalarial);
            VariacionConceptoSalarial variacion = dto.IsNew ? new VariacionConceptoSalarial { Ficha = ficha } : Existente(ficha.VariacionesConceptoSalarial, dto.Id);
            // The duplicate key is month plus concept, excluding the variation being edited; a
            // second variation for the same concept in the same month throws, while the same
            // concept in the next month is accepted.
            Unica(ficha.VariacionesConceptoSalarial.Any(x => x != variacion && x.Periodo == PrimerDiaMes(dto.Periodo) && x.ConceptoSalarial == concepto));

            // The concept comes from the agreement lookup, not from the DTO's fields.
            variacion.ConceptoSalarial = concepto;
            VariacionesBinder.ToEntity(dto, variacion);
            if (dto.IsNew)
                ficha.VariacionesConceptoSalarial.Add(Nuevo(variacion));
            return VariacionesBinder.ToDto(variacion);
        }

        public void AnyadirVariacionDiaHora(string codigoEmpresa, string codigoTrabajador, DateTime periodo, TipoDiaYHoraEnum tipo, IList<DiaVariacionDto> dias, int? numeroFicha)
        {
            SaveOrUpdateVariacionDiaHora(codigoEmpresa, codigoTrabajador, new VariacionDiaYHoraDto { Periodo = periodo, Tipo = tipo, Dias = dias }, numeroFicha);
        }

        public void RemoveVariacionConceptoDiaHora(string codigoEmpresa, string codigoTrabajador, DateTime periodo, TipoDiaYHoraEnum tipo, int? numeroFicha)
        {
            Ficha ficha = FichaDe(codigoEmpresa, codigoTrabajador, numeroFicha);
            // Found by month and Tipo, the same key that SaveOrUpdateVariacionDiaHora keeps
            // unique.
            VariacionDiaHora variacion = Existente(ficha.VariacionesDiaHora.FirstOrDefault(x => x.Periodo == PrimerDiaMes(periodo) && x.Tipo == tipo));
            ficha.VariacionesDiaHora.Remove(variacion);
            // Each day is handed to RepositoryFactory.Remove on its own, before the variation
            // itself.
            foreach (DiaVariacion dia in variacion.Dias)
                RepositoryFactory.Remove(dia);
            RepositoryFactory.Remove(variacion);
        }

        /// <summary>
        /// One variation per kind and month; it lists at least one day.
        /// </summary>
        public VariacionDiaYHoraDto SaveOrUpdateVariacionDiaHora(string codigoEmpresa, string codigoTrabajador, VariacionDiaYHoraDto variacionDiaHora, int? numeroFicha)
        {
            VariacionDiaYHoraDto dto = variacionDiaHora ?? throw new FaultException("Faltan los datos de la variación");
            // Checked before the card is loaded, so an empty request fails without touching any
            // card.
            if (dto.Dias == null || dto.Dias.Count == 0)
                throw new FaultException("La variación no tiene días");
            Ficha ficha = FichaDe(codigoEmpresa, codigoTrabajador, numeroFicha);
            VariacionDiaHora variacion = dto.IsNew ? new VariacionDiaHora { Ficha = ficha } : Existente(ficha.VariacionesDiaHora, dto.Id);
            // The key uses the DTO's Tipo, so changing an existing variation's Tipo to one already
            // used that month throws.
            Unica(ficha.VariacionesDiaHora.Any(x => x != variacion && x.Periodo == PrimerDiaMes(dto.Periodo) && x.Tipo == dto.Tipo));

            VariacionesBinder.ToEntity(dto, variacion);
            if (dto.IsNew)
                ficha.VariacionesDiaHora.Add(Nuevo(variacion));
            return VariacionesBinder.ToDto(variacion);
        }

        public void AnyadirVariacionIT(string codigoEmpresa, string codigoTrabajador, DateTime periodo, TipoSituacionPeriodoEnum tipo, DateTime fechaBaja, DateTime? fechaAlta, bool recaida, int? numeroFicha)
        {
            SaveOrUpdateVariacionIT(codigoEmpresa, codigoTrabajador, new VariacionPeriodoITDto
            {
                Periodo = periodo, Tipo = tipo, FechaInicio = fechaBaja, FechaFin = fechaAlta, Recaida = recaida
            }, numeroFicha);
        }

        public void RemoveVariacionIT(string codigoEmpresa, string codigoTrabajador, DateTime periodo, TipoSituacionPeriodoEnum tipo, DateTime fechaBaja, int? numeroFicha)
        {
            Ficha ficha = FichaDe(codigoEmpresa, codigoTrabajador, numeroFicha);
            // fechaBaja is cut to its date before comparing, so a value that carries a time of day
            // still matches an incidence whose FechaInicio is that date at midnight.
            IncidenciaTrabajador variacion = Existente(ficha.Incidencias
                .FirstOrDefault(x => x.Periodo == PrimerDiaMes(periodo) && x.Tipo == tipo && x.FechaInicio == fechaBaja.Date));
            ficha.Incidencias.Remove(variacion);
            RepositoryFactory.Remove(variacion);
        }

        /// <summary>
        /// One sick leave per kind, month and leave date (FechaInicio); the return (FechaFin), when
        /// given, is not before the leave.
        /// </summary>
        public VariacionPeriodoITDto SaveOrUpdateVariacionIT(string codigoEmpresa, string codigoTrabajador, VariacionPeriodoITDto variacionPeriodoIT, int? numeroFicha)
        {
            VariacionPeriodoITDto dto = variacionPeriodoIT ?? throw new FaultException("Faltan los datos de la variación");
            // Required because the start date is part of the uniqueness key below.
            if (dto.FechaInicio == null)
                throw new FaultException("Falta la fecha de baja");
            Ficha ficha = FichaDe(codigoEmpresa, codigoTrabajador, numeroFicha);
            IncidenciaTrabajador variacion = dto.IsNew ? new IncidenciaTrabajador { Ficha = ficha } : Existente(ficha.Incidencias, dto.Id);
            // The key is month, Tipo and start date, so two incidences of the same kind in one
            // month are accepted when their start dates differ.
            Unica(ficha.Incidencias.Any(x => x != variacion && x.Periodo == PrimerDiaMes(dto.Periodo) && x.Tipo == dto.Tipo && x.FechaInicio == dto.FechaInicio.Value.Date));

            VariacionesBinder.ToEntity(dto, variacion);
            if (dto.IsNew)
                ficha.Incidencias.Add(Nuevo(variacion));
            return VariacionesBinder.ToDto(variacion);
        }

        /// <summary>
        /// Drops the day and the time; the result has DateTimeKind.Unspecified whatever the input's
        /// Kind, which does not affect the == comparisons because DateTime equality compares ticks
        /// only.
        /// </summary>
        private static DateTime PrimerDiaMes(DateTime fecha)
        {
            return new DateTime(fecha.Year, fecha.Month, 1);
        }

        /// <summary>
        /// Turns a null lookup result into the generic missing-variation fault.
        /// </summary>
        private static T Existente<T>(T variacion) where T : class
        {
            return variacion ?? throw new FaultException("No existe la variación");
        }

        /// <summary>
        /// Searches for the Id only among the variations passed in, here those of one card; the
        /// Entity constraint supplies Id.
        /// </summary>
        private static T Existente<T>(IEnumerable<T> variaciones, int id) where T : Entity
        {
            return variaciones.FirstOrDefault(x => x.Id == id) ?? throw new FaultException(string.Format("No existe la variación con Id {0} en la ficha", id));
        }

        private static void Unica(bool repetida)
        {
            if (repetida)
                throw new FaultException("Ya existe una variación igual en ese periodo");
        }

        #endregion
    }
}
