/*
 * Provides the worker and card operations of the labour service: lookup by company and code or
 * NIF, creation and update, card cloning when conditions change, removal, and per-card bank
 * accounts, departments and weekly hours. A worker owns numbered cards (Ficha); unless a number is
 * given, operations act on the last one, found through ObtenerFichaTrabajador. Every entity
 * created goes through Nuevo, so it is added to the repository as it is built. The Asignar*
 * helpers copy DTO sections onto a card, replacing whole collections when the DTO brings them.
 * DuplicarFicha and EliminarFicha mirror each other: the first copies the records a card owns, and
 * the second removes exactly those, leaving shared masters and departments in place.
 */
using Ralrolio.Core.Application.Dto;
using Ralrolio.Core.Domain;
using Ralrolio.Evolution.Domain.Entities.Bancos;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas;
using Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.ConceptosSalariales;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Irpf;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.PagasExtra;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores.Parametros;
using Ralrolio.Evolution.Laboral.WCF.DataContract;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System;
using Convenio = Ralrolio.Evolution.Laboral.Domain.Entities.Empresas.Convenios.Convenio;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    public partial class LaboralService
    {
        #region Trabajador

        public TrabajadorListDto GetTrabajadorByCodigo(string codigoEmpresa, string codigoTrabajador, int? numeroFicha = null)
        {
            // The worker is resolved inside the given company, and a null numeroFicha gives the
            // last card.
            Trabajador trabajador = ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            return TrabajadorDto(trabajador, ObtenerFichaTrabajador(trabajador, numeroFicha));
        }

        /// <summary>
        /// A NIF may be in several companies; the worker created first is returned.
        /// </summary>
        public TrabajadorListDto GetTrabajadorByNif(string nif)
        {
            // Scans the workers of every company. Ordering by Id makes the lowest Id win when the
            // same NIF appears more than once.
            Trabajador trabajador = RepositoryFactory.GetAll(RelationsTrabajador).Where(x => x.NifCif == nif).OrderBy(x => x.Id).FirstOrDefault();
            if (trabajador == null)
                throw new FaultException(string.Format("No existe el trabajador con NIF {0}", nif));
            // A null card makes TrabajadorDto attach the last card.
            return TrabajadorDto(trabajador, null);
        }

        public int GetTrabajadorId(string codigoEmpresa, string nif)
        {
            EmpresaLaboral empresa = ObtenerEmpresaLaboral(codigoEmpresa);
            // The comparison is against the resolved company entity, so the same NIF in another
            // company is not found.
            Trabajador trabajador = RepositoryFactory.GetAll<Trabajador>().FirstOrDefault(x => x.Empresa == empresa && x.NifCif == nif);
            if (trabajador == null)
                throw new FaultException(string.Format("No existe el trabajador con NIF {0} en la empresa {1}", nif, codigoEmpresa));
            return trabajador.Id;
        }

        public IList<TrabajadorListDto> GetTrabajadores()
        {
            // Returns every worker of every company in Id order, each with its last card.
            return RepositoryFactory.GetAll(RelationsTrabajador).OrderBy(x => x.Id).Select(x => TrabajadorDto(x, null)).ToList();
        }

        public IList<TrabajadorListDto> GetTrabajadoresByCodigoEmpresa(string codigoEmpresa)
        {
            EmpresaLaboral empresa = ObtenerEmpresaLaboral(codigoEmpresa);
            // Codes are ordered as text, so "10" sorts before "9" unless the codes are
            // zero-padded, as the six-digit generated ones are.
            return RepositoryFactory.GetAll(RelationsTrabajador).Where(x => x.Empresa == empresa)
                .OrderBy(x => x.CodigoTrabajador).Select(x => TrabajadorDto(x, null)).ToList();
        }

        /// <summary>
        /// A new worker (Id &lt;= 0) is created in the company named by trabajador.Empresa with card 1
        /// built from the other arguments; an existing one has its data and its last card updated
        /// with the arguments that are not null.
        /// </summary>
        public TrabajadorListDto SaveOrUpdateTrabajador(TrabajadorListDto trabajadorListDto, DatosIRPFListDto datosIRPFListDto, DatosIdentificacionListDto datosIdentificacionListDto, DatosContratoListDto datosContratoListDto, DatosConceptosSalarialesTrabajadorListDto datosConceptosSalarialesTrabajadorListDto, IList<PagaExtraTrabajadorListDto> pagasExtraListDto, FormasPagoListDto formasPagoListDto)
        {
            if (trabajadorListDto == null)
                throw new FaultException("Faltan los datos del trabajador");

            Trabajador trabajador;
            Ficha ficha;
            // IsNew is the Id <= 0 case named in the summary.
            if (trabajadorListDto.IsNew)
            {
                // A new worker must bring company, centre and hire date up front, because card 1
                // is built from them. An existing worker can be updated without any of them.
                if (trabajadorListDto.Empresa == null || string.IsNullOrEmpty(trabajadorListDto.Empresa.Codigo))
                    throw new FaultException("Falta la empresa del trabajador");
                if (datosIdentificacionListDto == null || datosIdentificacionListDto.CentroTrabajo == null)
                    throw new FaultException("Falta el centro de trabajo del trabajador");
                if (datosContratoListDto == null || datosContratoListDto.FechaAlta == default(DateTime))
                    throw new FaultException("Falta la fecha de alta del trabajador");

                // The company is attached before AsignarDatosTrabajador runs, because that method
                // checks codes and NIFs against the other workers of the same company.
                trabajador = new Trabajador { Empresa = ObtenerEmpresaLaboral(trabajadorListDto.Empresa.Codigo) };
                // A new worker always starts with card 1 and the Normal calculation type.
                ficha = new Ficha { Numero = 1, Trabajador = trabajador, TipoCalculoTrabajador = TipoCalculoTrabajador.Normal };
            }
            else
            {
                // An existing worker is found by Id alone; the DTO's company is not used on this
                // path.
                trabajador = RepositoryFactory.GetAll(RelationsTrabajador).FirstOrDefault(x => x.Id == trabajadorListDto.Id);
                if (trabajador == null)
                    throw new FaultException(string.Format("No existe el trabajador con Id {0}", trabajadorListDto.Id));
                // Updates always go to the last card, never to an older one.
                ficha = ObtenerFichaTrabajador(trabajador, null);
            }

            // Order matters: identification runs before concepts and extra pays, because those
            // read the card's agreement from DatosIdentificacion, which AsignarDatosIdentificacion
            // sets or defaults from the centre. Contract data runs before the card is added,
            // because a new card needs FechaAlta.
            AsignarDatosTrabajador(trabajador, trabajadorListDto);
            AsignarDatosIdentificacion(ficha, datosIdentificacionListDto);
            AsignarDatosContrato(ficha, datosContratoListDto);
            // Every saved card ends up with IRPF data: it is created empty when missing, and
            // receives the DTO's values when IRPF data is sent.
            if (datosIRPFListDto != null || ficha.DatosIRPF == null)
                ficha.DatosIRPF = Nuevo(ficha.DatosIRPF ?? new DatosIRPF());
            if (datosIRPFListDto != null)
            {
                ficha.DatosIRPF.TrabajadorNoResidente = datosIRPFListDto.NoResidente;
                ficha.DatosIRPF.PorcentajeRetencion = datosIRPFListDto.PorcentajeRetencion;
            }
            // These run even with null DTOs. Concept and payment data are created empty when the
            // card has none, while extra pays are left untouched.
            AsignarConceptosSalariales(ficha, datosConceptosSalarialesTrabajadorListDto);
            AsignarPagasExtra(ficha, pagasExtraListDto);
            AsignarFormasPago(ficha, formasPagoListDto);

            // Only a new worker and its card are added here. The sub-records were already added by
            // Nuevo inside the Asignar* calls.
            if (trabajadorListDto.IsNew)
            {
                trabajador.Fichas.Add(ficha);
                RepositoryFactory.Add(ficha);
                RepositoryFactory.Add(trabajador);
            }

            // Returns the worker together with the card just written.
            return TrabajadorDto(trabajador, ficha);
        }

        /// <summary>
        /// Closes the last card on fechaBajaFichaAnterior and opens the next number on
        /// fechaAltaNuevaFicha with a copy of its data.
        /// </summary>
        public TrabajadorListDto CloneFicha(string codigoEmpresa, string codigoTrabajador, DateTime fechaBajaFichaAnterior, DateTime fechaAltaNuevaFicha, RazonDuplicacionEnum motivoDuplicacion)
        {
            Trabajador trabajador = ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            Ficha ultima = ObtenerFichaTrabajador(trabajador, null);
            // DuplicarFicha closes the last card on fechaBajaFichaAnterior, and the result shows
            // the new card.
            Ficha nueva = DuplicarFicha(ultima, fechaBajaFichaAnterior, fechaAltaNuevaFicha, motivoDuplicacion);
            return TrabajadorDto(trabajador, nueva);
        }

        /// <summary>
        /// Closes the last card the day before fechaAltaNuevaFicha and opens the next one with the
        /// category, contract, tariff and part-time coefficient that are not null changed.
        /// </summary>
        public TrabajadorListDto CloneFichaByCambioCondicionesContratacion(string codigoEmpresa, string codigoTrabajador, DateTime fechaAltaNuevaFicha, int? codigoCategoria, int? codigoContrato, int? tarifa, int? coeficienteParcialidad)
        {
            Trabajador trabajador = ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            Ficha ultima = ObtenerFichaTrabajador(trabajador, null);

            // Look the new values up before anything changes, so that an unknown code changes nothing.
            Categoria categoria = codigoCategoria.HasValue
                ? ObtenerCategoria(ultima.DatosIdentificacion.ConvenioColectivo, codigoCategoria.Value, 0, fechaAltaNuevaFicha)
                : null;
            // An unknown contract code throws here, before the last card is closed.
            Contrato contrato = codigoContrato.HasValue ? ObtenerContrato(codigoContrato.Value) : null;

            // The old card ends on the day before the new one starts. Date drops the time part, so
            // a new card from day D closes the previous card on D-1.
            Ficha nueva = DuplicarFicha(ultima, fechaAltaNuevaFicha.Date.AddDays(-1), fechaAltaNuevaFicha, RazonDuplicacionEnum.CambioCondicionesContratacion);
            if (categoria != null)
                nueva.DatosIdentificacion.CategoriaConvenio = categoria;
            if (contrato != null)
                nueva.DatosContrato.Contrato = contrato;
            if (tarifa.HasValue)
                nueva.DatosContrato.Tarifa = tarifa;
            // Only a given coefficient is applied, which makes the new card part-time. A null
            // leaves the copied value, whereas ModifyCoeficienteTiempoParcial treats null as
            // full-time.
            if (coeficienteParcialidad.HasValue)
                AsignarCoeficiente(nueva.DatosContrato, coeficienteParcialidad);

            return TrabajadorDto(trabajador, nueva);
        }

        /// <summary>
        /// Removes the last card; the only card of a worker cannot be removed (DeleteTrabajador
        /// does that). The previous card keeps its FechaBaja.
        /// </summary>
        public void DeleteUltimaFicha(string codigoEmpresa, string codigoTrabajador)
        {
            Trabajador trabajador = ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            // Fichas.Count < 2 also covers a worker with no cards at all.
            if (trabajador.Fichas.Count < 2)
                throw new FaultException(string.Format("El trabajador {0} solo tiene una ficha", codigoTrabajador));
            Ficha ultima = ObtenerFichaTrabajador(trabajador, null);
            // The card is taken out of the worker's collection first, then EliminarFicha removes
            // it together with the records it owns.
            trabajador.Fichas.Remove(ultima);
            EliminarFicha(ultima);
        }

        public void DeleteTrabajador(string codigoEmpresa, string codigoTrabajador)
        {
            Trabajador trabajador = ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            // ToList copies the cards so EliminarFicha runs over a snapshot. The collection is
            // then cleared before the worker itself is removed.
            foreach (Ficha ficha in trabajador.Fichas.ToList())
                EliminarFicha(ficha);
            trabajador.Fichas.Clear();
            RepositoryFactory.Remove(trabajador);
        }

        #endregion

        #region Fichas

        public IList<FichaListDto> GetFichasTrabajador(string codigoEmpresa, string codigoTrabajador)
        {
            Trabajador trabajador = ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            // Cards are listed in number order, oldest first.
            return trabajador.Fichas.OrderBy(x => x.Numero).Select(x => FichaDto(trabajador, x)).ToList();
        }

        /// <summary>
        /// The card in force at some day of the period (the last one when several are); null when
        /// no card is.
        /// </summary>
        public FichaListDto GetFichaDelPeriodo(string codigoEmpresa, string codigoTrabajador, DateTime fechaInicio, DateTime fechaFin)
        {
            Trabajador trabajador = ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            // A card overlaps the period when it starts on or before fechaFin and is either open
            // or ends on or after fechaInicio. Example: card 1 ends on day 10, card 2 starts on
            // day 11, and the query covers days 1 to 31. Both overlap, and card 2, the higher
            // number, is returned.
            Ficha ficha = trabajador.Fichas
                .Where(x => x.DatosContrato.FechaAlta <= fechaFin && (x.DatosContrato.FechaBaja == null || x.DatosContrato.FechaBaja >= fechaInicio))
                .OrderByDescending(x => x.Numero)
                .FirstOrDefault();
            return ficha == null ? null : FichaDto(trabajador, ficha);
        }

        public FichaListDto GetUltimaFichaTrabajador(string codigoEmpresa, string codigoTrabajador)
        {
            Trabajador trabajador = ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            return FichaDto(trabajador, ObtenerFichaTrabajador(trabajador, null));
        }

        public FichaListDto GetFichaTrabajador(string codigoEmpresa, string codigoTrabajador, int numeroFicha)
        {
            Trabajador trabajador = ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            return FichaDto(trabajador, ObtenerFichaTrabajador(trabajador, numeroFicha));
        }

        #endregion

        #region Cuentas bancarias

        public IList<CuentaBancoTrabajadorListDto> GetCuentasBancariasTrabajador(string codigoEmpresa, string codigoTrabajador, int? numeroFicha)
        {
            Ficha ficha = ObtenerFichaTrabajador(ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador), numeroFicha);
            // ObtenerFormasPago creates and adds empty payment data when the card has none, so
            // even this read can add records.
            return ObtenerFormasPago(ficha).DatosCCCPago.ProjectedAsCollection<DatosCCCPago, CuentaBancoTrabajadorListDto>();
        }

        /// <summary>
        /// A new account (Id &lt;= 0) is added to the card; an existing one is found by Id on the card.
        /// </summary>
        public CuentaBancoTrabajadorListDto SaveOrUpdateCuentaBancoTrabajador(string codigoEmpresa, string codigoTrabajador, CuentaBancoTrabajadorListDto cuenta, int? numeroFicha)
        {
            Ficha ficha = ObtenerFichaTrabajador(ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador), numeroFicha);
            // The IBAN check comes after the card lookup, so an unknown worker or card is reported
            // first.
            if (cuenta == null || string.IsNullOrWhiteSpace(cuenta.IBAN))
                throw new FaultException("Falta el IBAN de la cuenta");

            DatosFormasPago formasPago = ObtenerFormasPago(ficha);
            DatosCCCPago datos;
            if (cuenta.IsNew)
            {
                // A new account is added to the repository and to the card before AsignCuenta
                // fills its fields.
                datos = Nuevo(new DatosCCCPago());
                formasPago.DatosCCCPago.Add(datos);
            }
            else
            {
                // Only this card's accounts are searched, so the Id of an account on another card
                // fails.
                datos = formasPago.DatosCCCPago.FirstOrDefault(x => x.Id == cuenta.Id);
                if (datos == null)
                    throw new FaultException(string.Format("La ficha {0} del trabajador {1} no tiene la cuenta {2}", ficha.Numero, codigoTrabajador, cuenta.Id));
            }
            AsignarCuenta(datos, cuenta);
            return datos.ProjectedAs<CuentaBancoTrabajadorListDto>();
        }

        /// <summary>
        /// The account is found by Id on any card of the worker, or by IBAN on the last card when
        /// no Id is given.
        /// </summary>
        public void RemoveCuentaBancoTrabajador(string codigoEmpresa, string codigoTrabajador, CuentaBancoTrabajadorListDto cuenta)
        {
            Trabajador trabajador = ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            if (cuenta == null)
                throw new FaultException("Falta la cuenta");
            // Without an Id, only the last card is searched, by IBAN. With an Id, every card of
            // the worker is searched.
            IEnumerable<Ficha> fichas = cuenta.IsNew ? new[] { ObtenerFichaTrabajador(trabajador, null) } : trabajador.Fichas;
            // Cards without payment data are skipped, so no payment data is created here.
            foreach (Ficha ficha in fichas.Where(x => x.DatosParametros?.FormasPago != null))
            {
                // The given IBAN is normalised the way AsignarCuenta stores it, with spaces
                // removed and upper case, so "es12 34" matches a stored "ES1234".
                DatosCCCPago datos = ficha.DatosParametros.FormasPago.DatosCCCPago
                    .FirstOrDefault(x => cuenta.IsNew ? x.CodigoIban == cuenta.IBAN?.Replace(" ", string.Empty).ToUpperInvariant() : x.Id == cuenta.Id);
                if (datos != null)
                {
                    ficha.DatosParametros.FormasPago.DatosCCCPago.Remove(datos);
                    RepositoryFactory.Remove(datos);
                    // Only the first match is removed, from the card and from the repository.
                    return;
                }
            }
            throw new FaultException(string.Format("El trabajador {0} no tiene la cuenta {1}", codigoTrabajador, cuenta.IsNew ? cuenta.IBAN : cuenta.Id.ToString()));
        }

        #endregion

        #region Departamentos

        public IList<DepartamentoAsociadoDto> GetDepartamentosTrabajador(string codigoEmpresa, string codigoTrabajador, int? numeroFicha)
        {
            Ficha ficha = ObtenerFichaTrabajador(ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador), numeroFicha);
            return ficha.Departamentos.Select(DepartamentoAsociado).ToList();
        }

        /// <summary>
        /// Associates the company department with that code to the card (once).
        /// </summary>
        public DepartamentoAsociadoDto SaveOrUpdateDepartamentoTrabajador(string codigoEmpresa, string codigoTrabajador, DepartamentoAsociadoDto departamento, int? numeroFicha)
        {
            Ficha ficha = ObtenerFichaTrabajador(ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador), numeroFicha);
            if (departamento == null || string.IsNullOrEmpty(departamento.CodigoDepartamento))
                throw new FaultException("Falta el código del departamento");

            // The department must belong to some centre of the worker's company.
            Departamento entidad = ObtenerDepartamentoEmpresa(ficha, departamento.CodigoDepartamento);
            // Adding the same department twice leaves a single association, and the call still
            // returns it.
            if (!ficha.Departamentos.Contains(entidad))
                ficha.Departamentos.Add(entidad);
            return DepartamentoAsociado(entidad);
        }

        /// <summary>
        /// Takes the department (by Id, else by code) off every card of the worker that has it.
        /// </summary>
        public void RemoveDepartamentoTrabajador(string codigoEmpresa, string codigoTrabajador, DepartamentoAsociadoDto departamento)
        {
            Trabajador trabajador = ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador);
            if (departamento == null)
                throw new FaultException("Falta el departamento");
            bool quitado = false;
            foreach (Ficha ficha in trabajador.Fichas)
                foreach (Departamento entidad in ficha.Departamentos.Where(x => departamento.Id > 0 ? x.Id == departamento.Id : x.Codigo == departamento.CodigoDepartamento).ToList())
                    quitado |= ficha.Departamentos.Remove(entidad);
            if (!quitado)
                throw new FaultException(string.Format("El trabajador {0} no tiene el departamento {1}", codigoTrabajador, departamento.Id > 0 ? departamento.Id.ToString() : departamento.CodigoDepartamento));
        }

        #endregion

        #region Jornada

        public void ModifyHorasJornadaLaboral(string codigoEmpresa, string codigoTrabajador, DiaSemanaEnum diaSemana, decimal horas, int? numeroFicha)
        {
            Ficha ficha = ObtenerFichaTrabajador(ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador), numeroFicha);
            DatosContrato datos = ficha.DatosContrato;
            // A DiaSemanaEnum value outside the seven cases changes nothing. The hours are stored
            // as given, with no range check.
            switch (diaSemana)
            {
                case DiaSemanaEnum.Lunes: datos.HorasDePresenciaLunes = horas; break;
                case DiaSemanaEnum.Martes: datos.HorasDePresenciaMartes = horas; break;
                case DiaSemanaEnum.Miercoles: datos.HorasDePresenciaMiercoles = horas; break;
                case DiaSemanaEnum.Jueves: datos.HorasDePresenciaJueves = horas; break;
                case DiaSemanaEnum.Viernes: datos.HorasDePresenciaViernes = horas; break;
                case DiaSemanaEnum.Sabado: datos.HorasDePresenciaSabado = horas; break;
                case DiaSemanaEnum.Domingo: datos.HorasDePresenciaDomingo = horas; break;
            }
        }

        public void ModifyTipoDiaPresenciaJornadaLaboral(string codigoEmpresa, string codigoTrabajador, DiaSemanaEnum diaSemana, TipoDiaPresencia tipoDia, int? numeroFicha)
        {
            Ficha ficha = ObtenerFichaTrabajador(ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador), numeroFicha);
            DatosContrato datos = ficha.DatosContrato;
            // As with the hours, only the named weekday changes, and an unknown value changes
            // nothing.
            switch (diaSemana)
            {
                case DiaSemanaEnum.Lunes: datos.TipoDiaPresenciaLunes = tipoDia; break;
                case DiaSemanaEnum.Martes: datos.TipoDiaPresenciaMartes = tipoDia; break;
                case DiaSemanaEnum.Miercoles: datos.TipoDiaPresenciaMiercoles = tipoDia; break;
                case DiaSemanaEnum.Jueves: datos.TipoDiaPresenciaJueves = tipoDia; break;
                case DiaSemanaEnum.Viernes: datos.TipoDiaPresenciaViernes = tipoDia; break;
                case DiaSemanaEnum.Sabado: datos.TipoDiaPresenciaSabado = tipoDia; break;
                case DiaSemanaEnum.Domingo: datos.TipoDiaPresenciaDomingo = tipoDia; break;
            }
        }

        /// <summary>
        /// A coefficient makes the contract part-time; null makes it full-time.
        /// </summary>
        public void ModifyCoeficienteTiempoParcial(string codigoEmpresa, string codigoTrabajador, decimal? coeficiente, int? numeroFicha)
        {
            Ficha ficha = ObtenerFichaTrabajador(ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador), numeroFicha);
            // Applies to the chosen card only, not to later or earlier cards.
            AsignarCoeficiente(ficha.DatosContrato, coeficiente);
        }

        #endregion

        #region Ayudas

        /// <summary>
        /// Adds the entity to the repository and returns the same object, so creation and
        /// registration happen in one expression inside initialisers.
        /// </summary>
        private T Nuevo<T>(T entity) where T : Entity
        {
            RepositoryFactory.Add(entity);
            return entity;
        }

        private TrabajadorListDto TrabajadorDto(Trabajador trabajador, Ficha ficha)
        {
            TrabajadorListDto dto = FuncTrabajador(trabajador);
            // A null card means the worker's last card.
            dto.Ficha = FichaDto(trabajador, ficha ?? ObtenerFichaTrabajador(trabajador, null));
            return dto;
        }

        private FichaListDto FichaDto(Trabajador trabajador, Ficha ficha)
        {
            // FuncFicha projects every card of the worker, and the one with this card's Id is
            // picked. A card not among them makes First throw.
            FichaListDto dto = FuncFicha(trabajador).First(x => x.Id == ficha.Id);
            // A card with no duplication reason, such as card 1, is reported as Ninguno.
            dto.RazonDuplicacion = ficha.RazonDuplicacion ?? RazonDuplicacionEnum.Ninguno;
            // Contract data is projected separately and replaces whatever the list projection put
            // there.
            dto.DatosContrato = ficha.DatosContrato.ProjectedAs<DatosContratoListDto>();
            return dto;
        }

        private void AsignarDatosTrabajador(Trabajador trabajador, TrabajadorListDto dto)
        {
            // A blank code keeps the worker's current code; a given code is trimmed.
            string codigo = string.IsNullOrWhiteSpace(dto.CodigoTrabajador) ? trabajador.CodigoTrabajador : dto.CodigoTrabajador.Trim();
            // Collects the other workers of the same company. The current worker is excluded so
            // that re-saving it does not clash with itself.
            List<Trabajador> otros = RepositoryFactory.GetAll<Trabajador>().Where(x => x.Empresa == trabajador.Empresa && x != trabajador).ToList();
            if (string.IsNullOrEmpty(codigo))
            {
                // The next code is the highest purely numeric code plus one, zero-padded to six
                // digits; codes that are not digits only count as 0. Example: "000041", "A7" and
                // "12" give 41, 0 and 12, so the new code is "000042". With no other workers it is
                // "000001".
                int ultimo = otros.Select(x => int.TryParse(x.CodigoTrabajador, NumberStyles.None, CultureInfo.InvariantCulture, out int n) ? n : 0).DefaultIfEmpty(0).Max();
                codigo = (ultimo + 1).ToString("000000", CultureInfo.InvariantCulture);
            }
            // The duplicate check applies to generated and given codes alike.
            if (otros.Any(x => x.CodigoTrabajador == codigo))
                throw new FaultException(string.Format("Ya existe el trabajador {0} en la empresa {1}", codigo, trabajador.Empresa.Empresa.Codigo));
            // An empty NIF skips the duplicate NIF check.
            if (!string.IsNullOrEmpty(dto.NifCif) && otros.Any(x => x.NifCif == dto.NifCif))
                throw new FaultException(string.Format("Ya existe un trabajador con NIF {0} en la empresa {1}", dto.NifCif, trabajador.Empresa.Empresa.Codigo));

            // Nationality can be left out of the DTO only when the worker already has one. The
            // country is found by Id when positive, else by Codigo.
            if (dto.Nacionalidad != null)
            {
                Pais pais = RepositoryFactory.GetAll<Pais>().FirstOrDefault(x => dto.Nacionalidad.Id > 0 ? x.Id == dto.Nacionalidad.Id : x.Codigo == dto.Nacionalidad.Codigo);
                trabajador.Nacionalidad = pais ?? throw new FaultException(string.Format("No existe el país {0}", dto.Nacionalidad.Id > 0 ? dto.Nacionalidad.Id : dto.Nacionalidad.Codigo));
            }
            else if (trabajador.Nacionalidad == null)
                throw new FaultException("Falta la nacionalidad del trabajador");

            // These fields are written only after every check has passed, so a rejected save
            // leaves them as they were. Unlike the code, they are copied as given, nulls included.
            trabajador.CodigoTrabajador = codigo;
            trabajador.Nombre = dto.Nombre;
            trabajador.Apellido = dto.Apellido;
            trabajador.SegundoApellido = dto.SegundoApellido;
            trabajador.NifCif = dto.NifCif;
            trabajador.FechaNacimiento = dto.FechaNacimiento;
            trabajador.NAF = dto.NAF;
        }

        private void AsignarDatosIdentificacion(Ficha ficha, DatosIdentificacionListDto dto)
        {
            // A null DTO leaves identification untouched. For a new worker, SaveOrUpdateTrabajador
            // has already required it.
            if (dto == null)
                return;
            EmpresaLaboral empresa = ficha.Trabajador.Empresa;
            // Identification data is created and attached when the card has none.
            DatosIdentificacion datos = ficha.DatosIdentificacion ?? (ficha.DatosIdentificacion = Nuevo(new DatosIdentificacion()));

            // The centre is looked up within the card's company.
            if (dto.CentroTrabajo != null)
                datos.CentroTrabajo = ObtenerCentro(empresa, dto.CentroTrabajo.Codigo);

            // The agreement is the given code if there is one, else the agreement already on the
            // card, else the centre's own. It fails only when none of these exists.
            if (dto.ConvenioColectivo != null && !string.IsNullOrEmpty(dto.ConvenioColectivo.Codigo))
                datos.ConvenioColectivo = ObtenerConvenio(datos.CentroTrabajo, dto.ConvenioColectivo.Codigo);
            else if (datos.ConvenioColectivo == null)
                datos.ConvenioColectivo = datos.CentroTrabajo.Convenio ?? throw new FaultException(string.Format("Falta el convenio del trabajador; el centro {0} no tiene", datos.CentroTrabajo.Codigo));

            // The category is resolved in the agreement just set. When no year is given, today's
            // year is preferred.
            if (dto.CategoriaConvenio != null)
                datos.CategoriaConvenio = ObtenerCategoria(datos.ConvenioColectivo, dto.CategoriaConvenio.Codigo, dto.CategoriaConvenio.Anyo, DateTime.Today);

            if (dto.CodigoCNO != null)
                datos.CodigoCNO = RepositoryFactory.GetAll<CodigoCNO>().FirstOrDefault(x => x.Codigo == dto.CodigoCNO.Codigo)
                    ?? throw new FaultException(string.Format("No existe el código CNO {0}", dto.CodigoCNO.Codigo));

            // Sexo is always overwritten, so a DTO that leaves it unset stores the enum default.
            datos.Sexo = dto.TipoSexo;
            if (dto.Domicilio != null)
                datos.Domicilio = AsignarDomicilio(datos.Domicilio ?? Nuevo(new Domicilio()), dto.Domicilio);
        }

        private Domicilio AsignarDomicilio(Domicilio domicilio, DomicilioListDto dto)
        {
            // For via type, province and town alike, a null in the DTO clears the value and an
            // unknown code fails.
            domicilio.TipoVia = dto.TipoVia == null ? null
                : RepositoryFactory.GetAll<TipoVia>().FirstOrDefault(x => x.Codigo == dto.TipoVia.Codigo) ?? throw new FaultException(string.Format("No existe el tipo de vía {0}", dto.TipoVia.Codigo));
            domicilio.Provincia = dto.Provincia == null ? null
                : RepositoryFactory.GetAll<Provincia>().FirstOrDefault(x => x.Codigo == dto.Provincia.Codigo) ?? throw new FaultException(string.Format("No existe la provincia {0}", dto.Provincia.Codigo));
            domicilio.Poblacion = dto.Poblacion == null ? null
                : RepositoryFactory.GetAll<Poblacion>().FirstOrDefault(x => x.Codigo == dto.Poblacion.Codigo) ?? throw new FaultException(string.Format("No existe la población {0}", dto.Poblacion.Codigo));
            // The plain fields are copied as given, nulls included.
            domicilio.NombreVia = dto.NombreVia;
            domicilio.Numero = dto.Numero;
            domicilio.Escalera = dto.Escalera;
            domicilio.Piso = dto.Piso;
            domicilio.Puerta = dto.Puerta;
            domicilio.CodigoPostal = dto.CodigoPostal;
            domicilio.Email = dto.Email;
            domicilio.Telefono = dto.Telefono;
            domicilio.Movil = dto.Movil;
            return domicilio;
        }

        private void AsignarDatosContrato(Ficha ficha, DatosContratoListDto dto)
        {
            if (dto == null)
                return;
            DatosContrato datos = ficha.DatosContrato ?? (ficha.DatosContrato = Nuevo(new DatosContrato()));

            // A null contract clears the card's contract, and an unknown code fails.
            datos.Contrato = dto.Contrato == null ? null : ObtenerContrato(dto.Contrato.Codigo);
            datos.Tarifa = dto.Tarifa;
            // An unset FechaAlta keeps the card's current hire date.
            if (dto.FechaAlta != default(DateTime))
                datos.FechaAlta = dto.FechaAlta;
            // FechaBaja is always taken from the DTO, so a null value reopens the card.
            datos.FechaBaja = dto.FechaBaja;
            // The seniority date is set once, from the hire date known at that moment, and later
            // saves do not move it.
            if (datos.FechaAntiguedad == null)
                datos.FechaAntiguedad = datos.FechaAlta;

            // The weekly hours and day types are replaced as a whole set from the DTO.
            datos.HorasDePresenciaLunes = dto.HorasDePresenciaLunes;
            datos.HorasDePresenciaMartes = dto.HorasDePresenciaMartes;
            datos.HorasDePresenciaMiercoles = dto.HorasDePresenciaMiercoles;
            datos.HorasDePresenciaJueves = dto.HorasDePresenciaJueves;
            datos.HorasDePresenciaViernes = dto.HorasDePresenciaViernes;
            datos.HorasDePresenciaSabado = dto.HorasDePresenciaSabado;
            datos.HorasDePresenciaDomingo = dto.HorasDePresenciaDomingo;
            datos.TipoDiaPresenciaLunes = dto.TipoDiaPresenciaLunes;
            datos.TipoDiaPresenciaMartes = dto.TipoDiaPresenciaMartes;
            datos.TipoDiaPresenciaMiercoles = dto.TipoDiaPresenciaMiercoles;
            datos.TipoDiaPresenciaJueves = dto.TipoDiaPresenciaJueves;
            datos.TipoDiaPresenciaViernes = dto.TipoDiaPresenciaViernes;
            datos.TipoDiaPresenciaSabado = dto.TipoDiaPresenciaSabado;
            datos.TipoDiaPresenciaDomingo = dto.TipoDiaPresenciaDomingo;

            // Termination and affiliation sub-records are created when missing, so their fields
            // can always be written.
            DatosBaja baja = datos.DatosBaja ?? (datos.DatosBaja = Nuevo(new DatosBaja()));
            baja.NoCalcularVacacionesNoDisfrutadas = dto.NoCalcularVacacionesNoDisfrutadas;

            DatosContratoAfiliacion afiliacion = datos.DatosContratoAfiliacion ?? (datos.DatosContratoAfiliacion = Nuevo(new DatosContratoAfiliacion()));
            afiliacion.NivelFormativo = dto.NivelFormativo;
            afiliacion.NombreObra = dto.NombreEvento;
            afiliacion.DireccionObra = dto.DireccionEvento;
            afiliacion.NumeroRegistroContrato = dto.NumeroRegistroContrato;
            afiliacion.NumeroRegistroLlamamiento = dto.NumeroRegistroLlamamiento;
        }

        private void AsignarConceptosSalariales(Ficha ficha, DatosConceptosSalarialesTrabajadorListDto dto)
        {
            // Runs before the null check, so every saved card has concept data even when no
            // concepts are sent.
            DatosConceptosSalarialesTrabajador datos = ficha.DatosConceptosSalariales ?? (ficha.DatosConceptosSalariales = Nuevo(new DatosConceptosSalarialesTrabajador()));
            // A null concept list leaves the current concepts; an empty list removes them all.
            if (dto == null || dto.Conceptos == null)
                return;

            Convenio convenio = ficha.DatosIdentificacion.ConvenioColectivo;
            // Every new entity is built and validated before the old ones are touched, so an
            // unknown code or association fails with the card unchanged. Each concept must exist
            // in the card's agreement.
            var nuevos = dto.Conceptos.Select(x => new
            {
                Dto = x,
                Entidad = new ConceptoSalarialTrabajador
                {
                    ConceptoSalarialMaestro = convenio.ConceptosSalariales.FirstOrDefault(y => y.Codigo == x.Codigo)
                        ?? throw new FaultException(string.Format("El concepto salarial {0} no está en el convenio {1}", x.Codigo, convenio.Codigo)),
                    ImporteInformado = x.Importe,
                    ClaveCalculo = x.ClaveCalculo,
                    BrutoNetoTrabajador = x.BrutoNetoTrabajador
                }
            }).ToList();
            // Associations refer to codes within this same request, not to concepts already on the
            // card. For example, concept 20 associated with 10 requires 10 to be in the list too.
            foreach (var nuevo in nuevos.Where(x => x.Dto.ConceptosAsociados != null))
                foreach (int codigo in nuevo.Dto.ConceptosAsociados)
                    nuevo.Entidad.ConceptosAsociados.Add(nuevos.Select(x => x.Entidad).FirstOrDefault(x => x.ConceptoSalarialMaestro.Codigo == codigo)
                        ?? throw new FaultException(string.Format("El concepto asociado {0} no está entre los conceptos del trabajador", codigo)));

            // The old concepts are removed from the repository and from the list. The new ones are
            // added through Nuevo only after that.
            foreach (ConceptoSalarialTrabajador viejo in datos.ConceptosSalarialesTrabajador)
                RepositoryFactory.Remove(viejo);
            datos.ConceptosSalarialesTrabajador.Clear();
            foreach (var nuevo in nuevos)
                datos.ConceptosSalarialesTrabajador.Add(Nuevo(nuevo.Entidad));
        }

        private void AsignarPagasExtra(Ficha ficha, IList<PagaExtraTrabajadorListDto> dtos)
        {
            // A null list leaves extra pays unchanged, and unlike concept data nothing is created.
            if (dtos == null)
                return;
            Convenio convenio = ficha.DatosIdentificacion.ConvenioColectivo;
            // Each code must be an extra pay of the card's agreement. The entries are built before
            // the old extra pays are removed.
            List<PagaExtraTrabajador> nuevas = dtos.Select(x =>
            {
                if (!convenio.PagasExtra.Any(y => y.Codigo == x.Codigo))
                    throw new FaultException(string.Format("La paga extra {0} no está en el convenio {1}", x.Codigo, convenio.Codigo));
                // The extra-pay definition is shared by code: created the first time it is named.
                PagaExtraCentro paga = RepositoryFactory.GetAll<PagaExtraCentro>().FirstOrDefault(y => y.Codigo == x.Codigo) ?? Nuevo(new PagaExtraCentro { Codigo = x.Codigo });
                return new PagaExtraTrabajador { PagaExtraCentro = paga, DistribucionPagasExtra = x.DistribucionPagasExtra, ImporteFijo = x.ImporteFijo, ClaveCalculo = x.ClaveCalculo };
            }).ToList();

            // The old extra pays are removed from the repository before the new set is attached.
            foreach (PagaExtraTrabajador vieja in ficha.PagasExtra)
                RepositoryFactory.Remove(vieja);
            ficha.PagasExtra.Clear();
            foreach (PagaExtraTrabajador nueva in nuevas)
                ficha.PagasExtra.Add(Nuevo(nueva));
        }

        private void AsignarFormasPago(Ficha ficha, FormasPagoListDto dto)
        {
            // Payment data is ensured before the null check, as with concept data.
            DatosFormasPago formasPago = ObtenerFormasPago(ficha);
            if (dto == null)
                return;
            // Once a DTO is sent, the payment form is always overwritten.
            formasPago.FormaDePago = dto.FormaDePago;
            // The centre's account is found by Id when positive, else by the IBAN as given,
            // without normalising it. A null value clears the account.
            formasPago.CuentaPagoCentro = dto.CuentaPagoCentro == null ? null
                : RepositoryFactory.GetAll<CuentaBanco>().FirstOrDefault(x => dto.CuentaPagoCentro.Id > 0 ? x.Id == dto.CuentaPagoCentro.Id : x.IBAN == dto.CuentaPagoCentro.IBAN)
                  ?? throw new FaultException(string.Format("No existe la cuenta del centro {0}", dto.CuentaPagoCentro.Id > 0 ? dto.CuentaPagoCentro.Id.ToString() : dto.CuentaPagoCentro.IBAN));
            // A null account list keeps the current accounts.
            if (dto.CuentasTrabajador == null)
                return;
            // Every IBAN is checked before any existing account is removed.
            if (dto.CuentasTrabajador.Any(x => string.IsNullOrWhiteSpace(x.IBAN)))
                throw new FaultException("Falta el IBAN de la cuenta");
            // The accounts are replaced as a whole: the old ones are removed from the repository
            // and the new ones created through Nuevo.
            foreach (DatosCCCPago vieja in formasPago.DatosCCCPago)
                RepositoryFactory.Remove(vieja);
            formasPago.DatosCCCPago.Clear();
            foreach (CuentaBancoTrabajadorListDto cuenta in dto.CuentasTrabajador)
                formasPago.DatosCCCPago.Add(AsignarCuenta(Nuevo(new DatosCCCPago()), cuenta));
        }

        private static DatosCCCPago AsignarCuenta(DatosCCCPago datos, CuentaBancoTrabajadorListDto dto)
        {
            // The IBAN is stored without spaces and in upper case. PorcentajePago is stored in
            // Importe.
            datos.CodigoIban = dto.IBAN.Replace(" ", string.Empty).ToUpperInvariant();
            datos.Importe = dto.PorcentajePago;
            datos.ImporteFijo = dto.ImporteFijoPago;
            return datos;
        }

        private DatosFormasPago ObtenerFormasPago(Ficha ficha)
        {
            // Creates and adds each missing level, so callers always get a non-null
            // DatosFormasPago.
            DatosParametros parametros = ficha.DatosParametros ?? (ficha.DatosParametros = Nuevo(new DatosParametros()));
            return parametros.FormasPago ?? (parametros.FormasPago = Nuevo(new DatosFormasPago()));
        }

        private static void AsignarCoeficiente(DatosContrato datos, decimal? coeficiente)
        {
            // The part-time flag follows the coefficient: a value means part-time, and null means
            // full-time.
            datos.CoeficienteTiempoParcial = coeficiente;
            datos.ContratoTiempoParcial = coeficiente.HasValue;
        }

        private Contrato ObtenerContrato(int codigo)
        {
            // Contracts are masters looked up by code, and an unknown code fails.
            return RepositoryFactory.GetAll<Contrato>().FirstOrDefault(x => x.Codigo == codigo)
                ?? throw new FaultException(string.Format("No existe el contrato {0}", codigo));
        }

        /// <summary>
        /// The agreement with that code: the centre's own when it has that code, else any agreement
        /// with it.
        /// </summary>
        private Convenio ObtenerConvenio(Centro centro, string codigo)
        {
            // The centre's agreement is preferred when its code matches. Otherwise the first
            // agreement in the repository with that code is used.
            if (centro?.Convenio != null && centro.Convenio.Codigo == codigo)
                return centro.Convenio;
            return RepositoryFactory.GetAll<Convenio>().FirstOrDefault(x => x.Codigo == codigo)
                ?? throw new FaultException(string.Format("No existe el convenio {0}", codigo));
        }

        /// <summary>
        /// The category of the agreement with that code and year; without a year (0), the one of
        /// the year of the date, else the latest.
        /// </summary>
        private static Categoria ObtenerCategoria(Convenio convenio, int codigo, int anyo, DateTime fecha)
        {
            // Filters by code and, when anyo is non-zero, by that year. Ordering puts the date's
            // year first (true sorts above false), then the newest year. Example: with categories
            // for three consecutive years and a date in the middle year, the middle one wins; with
            // a date after all three, the latest wins.
            return convenio.Categorias.Where(x => x.Codigo == codigo && (anyo == 0 || x.Anyo == anyo))
                       .OrderByDescending(x => x.Anyo == fecha.Year).ThenByDescending(x => x.Anyo).FirstOrDefault()
                   ?? throw new FaultException(string.Format("No existe la categoría {0}{1} en el convenio {2}", codigo, anyo == 0 ? string.Empty : " de " + anyo, convenio.Codigo));
        }

        /// <summary>
        /// The company department with that code: the one of the card's centre first, else the one
        /// of another centre of the company.
        /// </summary>
        private static Departamento ObtenerDepartamentoEmpresa(Ficha ficha, string codigo)
        {
            EmpresaLaboral empresa = ficha.Trabajador.Empresa;
            // Searches the card's centre, then the main centre, then every centre of the company,
            // and the first department with the code wins. A code repeated in several centres
            // therefore resolves to the card's own centre. Null centres, such as on a card without
            // identification, are skipped.
            return new[] { ficha.DatosIdentificacion?.CentroTrabajo, empresa.MainCentro }.Concat(empresa.Centros)
                       .Where(x => x != null).SelectMany(x => x.Departamentos).FirstOrDefault(x => x.Codigo == codigo)
                   ?? throw new FaultException(string.Format("No existe el departamento {0} en la empresa {1}", codigo, empresa.Empresa.Codigo));
        }

        private static DepartamentoAsociadoDto DepartamentoAsociado(Departamento departamento)
        {
            return new DepartamentoAsociadoDto { Id = departamento.Id, CodigoDepartamento = departamento.Codigo, Descripcion = departamento.Descripcion };
        }

        /// <summary>
        /// Closes the card on fechaBaja and adds the next card from fechaAlta with a copy of its data.
        /// </summary>
        private Ficha DuplicarFicha(Ficha origen, DateTime fechaBaja, DateTime fechaAlta, RazonDuplicacionEnum motivo)
        {
            // The source card is closed before the copy is built.
            origen.DatosContrato.FechaBaja = fechaBaja;
            DatosContrato c = origen.DatosContrato;
            DatosIdentificacion i = origen.DatosIdentificacion;
            // The new number is the source's plus one, and it is called only with the last card.
            // Contract data is copied except FechaBaja, which stays open, and FechaAlta, which
            // takes the new date; seniority carries over. Masters (contract, centre, agreement,
            // category, CNO, via type, province, town) are shared references. Owned records
            // (termination, affiliation, address, IRPF) are new copies.
            Ficha nueva = new Ficha
            {
                Numero = origen.Numero + 1,
                Trabajador = origen.Trabajador,
                RazonDuplicacion = motivo,
                TipoCalculoTrabajador = origen.TipoCalculoTrabajador,
                DatosContrato = Nuevo(new DatosContrato
                {
                    Contrato = c.Contrato, Tarifa = c.Tarifa, FechaAlta = fechaAlta, FechaAntiguedad = c.FechaAntiguedad,
                    ContratoTiempoParcial = c.ContratoTiempoParcial, CoeficienteTiempoParcial = c.CoeficienteTiempoParcial,
                    HorasDePresenciaLunes = c.HorasDePresenciaLunes, HorasDePresenciaMartes = c.HorasDePresenciaMartes,
                    HorasDePresenciaMiercoles = c.HorasDePresenciaMiercoles, HorasDePresenciaJueves = c.HorasDePresenciaJueves,
                    HorasDePresenciaViernes = c.HorasDePresenciaViernes, HorasDePresenciaSabado = c.HorasDePresenciaSabado,
                    HorasDePresenciaDomingo = c.HorasDePresenciaDomingo,
                    TipoDiaPresenciaLunes = c.TipoDiaPresenciaLunes, TipoDiaPresenciaMartes = c.TipoDiaPresenciaMartes,
                    TipoDiaPresenciaMiercoles = c.TipoDiaPresenciaMiercoles, TipoDiaPresenciaJueves = c.TipoDiaPresenciaJueves,
                    TipoDiaPresenciaViernes = c.TipoDiaPresenciaViernes, TipoDiaPresenciaSabado = c.TipoDiaPresenciaSabado,
                    TipoDiaPresenciaDomingo = c.TipoDiaPresenciaDomingo,
                    DatosBaja = Nuevo(new DatosBaja { NoCalcularVacacionesNoDisfrutadas = c.DatosBaja?.NoCalcularVacacionesNoDisfrutadas ?? false }),
                    DatosContratoAfiliacion = c.DatosContratoAfiliacion == null ? null : Nuevo(new DatosContratoAfiliacion
                    {
                        NivelFormativo = c.DatosContratoAfiliacion.NivelFormativo, NombreObra = c.DatosContratoAfiliacion.NombreObra,
                        DireccionObra = c.DatosContratoAfiliacion.DireccionObra, NumeroRegistroContrato = c.DatosContratoAfiliacion.NumeroRegistroContrato,
                        NumeroRegistroLlamamiento = c.DatosContratoAfiliacion.NumeroRegistroLlamamiento
                    })
                }),
                DatosIdentificacion = Nuevo(new DatosIdentificacion
                {
                    Sexo = i.Sexo, CentroTrabajo = i.CentroTrabajo, ConvenioColectivo = i.ConvenioColectivo, CategoriaConvenio = i.CategoriaConvenio, CodigoCNO = i.CodigoCNO,
                    Domicilio = i.Domicilio == null ? null : Nuevo(new Domicilio
                    {
                        TipoVia = i.Domicilio.TipoVia, NombreVia = i.Domicilio.NombreVia, Numero = i.Domicilio.Numero, Escalera = i.Domicilio.Escalera,
                        Piso = i.Domicilio.Piso, Puerta = i.Domicilio.Puerta, Provincia = i.Domicilio.Provincia, Poblacion = i.Domicilio.Poblacion,
                        CodigoPostal = i.Domicilio.CodigoPostal, Email = i.Domicilio.Email, Telefono = i.Domicilio.Telefono, Movil = i.Domicilio.Movil
                    })
                }),
                DatosIRPF = Nuevo(new DatosIRPF { TrabajadorNoResidente = origen.DatosIRPF?.TrabajadorNoResidente ?? false, PorcentajeRetencion = origen.DatosIRPF?.PorcentajeRetencion }),
                DatosConceptosSalariales = Nuevo(new DatosConceptosSalarialesTrabajador())
            };

            // Concepts are copied in two passes so that associated concepts point at the copies.
            var copias = new Dictionary<ConceptoSalarialTrabajador, ConceptoSalarialTrabajador>();
            // The first pass maps each concept of the source card to a fresh copy.
            foreach (ConceptoSalarialTrabajador concepto in origen.DatosConceptosSalariales?.ConceptosSalarialesTrabajador ?? new List<ConceptoSalarialTrabajador>())
                copias[concepto] = new ConceptoSalarialTrabajador
                {
                    ConceptoSalarialMaestro = concepto.ConceptoSalarialMaestro, ImporteInformado = concepto.ImporteInformado,
                    ClaveCalculo = concepto.ClaveCalculo, BrutoNetoTrabajador = concepto.BrutoNetoTrabajador
                };
            // The second pass re-points associations. An association with a concept of the source
            // card points to that concept's copy; any other association keeps the original object.
            foreach (KeyValuePair<ConceptoSalarialTrabajador, ConceptoSalarialTrabajador> par in copias)
            {
                foreach (ConceptoSalarialTrabajador asociado in par.Key.ConceptosAsociados)
                    par.Value.ConceptosAsociados.Add(copias.TryGetValue(asociado, out ConceptoSalarialTrabajador copia) ? copia : asociado);
                // Copies are added to the repository and the new card only in the second pass,
                // after their associations are set.
                nueva.DatosConceptosSalariales.ConceptosSalarialesTrabajador.Add(Nuevo(par.Value));
            }

            // Each extra pay is a new record that keeps the shared PagaExtraCentro.
            foreach (PagaExtraTrabajador paga in origen.PagasExtra)
                nueva.PagasExtra.Add(Nuevo(new PagaExtraTrabajador
                {
                    PagaExtraCentro = paga.PagaExtraCentro, DistribucionPagasExtra = paga.DistribucionPagasExtra, ImporteFijo = paga.ImporteFijo, ClaveCalculo = paga.ClaveCalculo
                }));

            // Both calls may create payment data: the source's when it had none, and always the
            // new card's.
            DatosFormasPago formasOrigen = ObtenerFormasPago(origen);
            DatosFormasPago formas = ObtenerFormasPago(nueva);
            formas.FormaDePago = formasOrigen.FormaDePago;
            formas.CuentaPagoCentro = formasOrigen.CuentaPagoCentro;
            // Accounts are copied by value into new records.
            foreach (DatosCCCPago cuenta in formasOrigen.DatosCCCPago)
                formas.DatosCCCPago.Add(Nuevo(new DatosCCCPago { CodigoIban = cuenta.CodigoIban, Importe = cuenta.Importe, ImporteFijo = cuenta.ImporteFijo }));

            // Departments are company entities, so the same objects are associated with the new
            // card, not copied.
            foreach (Departamento departamento in origen.Departamentos)
                nueva.Departamentos.Add(departamento);

            // The card is added to the repository and to the worker's cards only at the end.
            origen.Trabajador.Fichas.Add(Nuevo(nueva));
            return nueva;
        }

        /// <summary>
        /// Takes the card and the data it owns (its variations included) out of the repository;
        /// masters and company departments stay.
        /// </summary>
        private void EliminarFicha(Ficha ficha)
        {
            // Lists the card and the single records it owns; entries for missing parts are null
            // and are dropped below.
            var propias = new List<Entity>
            {
                ficha, ficha.DatosContrato, ficha.DatosContrato?.DatosBaja, ficha.DatosContrato?.DatosContratoAfiliacion,
                ficha.DatosIdentificacion, ficha.DatosIdentificacion?.Domicilio, ficha.DatosIRPF, ficha.DatosConceptosSalariales,
                ficha.DatosParametros, ficha.DatosParametros?.FormasPago
            };
            // Also owned: concepts, extra pays, incidences and both kinds of variation, each
            // removed with the card.
            propias.AddRange(ficha.DatosConceptosSalariales?.ConceptosSalarialesTrabajador ?? Enumerable.Empty<Entity>());
            propias.AddRange(ficha.PagasExtra);
            propias.AddRange(ficha.Incidencias);
            propias.AddRange(ficha.VariacionesConceptoSalarial);
            propias.AddRange(ficha.VariacionesDiaHora);
            // The days of day-and-hour variations are removed too.
            propias.AddRange(ficha.VariacionesDiaHora.SelectMany(x => x.Dias));
            propias.AddRange(ficha.DatosParametros?.FormasPago?.DatosCCCPago ?? Enumerable.Empty<Entity>());
            // Masters, PagaExtraCentro definitions and departments are not in the list, so they
            // stay in the repository.
            foreach (Entity entity in propias.Where(x => x != null))
                RepositoryFactory.Remove(entity);
        }

        #endregion
    }
}
