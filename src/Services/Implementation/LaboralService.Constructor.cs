/*
 * Builds the mapping delegates and navigation-path arrays that turn loaded domain entities into
 * list DTOs, then stores the two repository factories it receives. Each Func copies one entity,
 * and any related entities it reaches, into a DTO. Each Relations array lists the navigation
 * paths, in the expression form used for eager loading, that those Funcs dereference. A Func that
 * walks a navigation absent from its paired array reads an unloaded reference, so new navigation
 * reads need a matching path. No query runs here; the constructor only builds delegates and keeps
 * the factories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Ralrolio.Evolution.Application;
using Ralrolio.Evolution.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.Application.Dto.Maestros;
using Ralrolio.Evolution.Laboral.Domain.Entities.Maestros;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;
using Ralrolio.Evolution.Laboral.WCF.Services.Interface;
using Ralrolio.Evolution.Domain.Entities.Authentication;
using IRepositoryFactory = Ralrolio.Core.Domain.IRepositoryFactory;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    public partial class LaboralService : ILaboralService, Ralrolio.Core.Infraestructure.CrossCutting.Scope.IDbContextScoped, Ralrolio.Core.Infraestructure.CrossCutting.Dependency.ITransientDependency, Ralrolio.Core.Infraestructure.CrossCutting.Dependency.ILifetimeDependency
    {
        /// <summary>
        /// Takes two factories, the second typed for string identifiers, and validates neither, so
        /// a null argument is stored as given. None of the delegates run during construction, so
        /// the order of assignments carries no dependency.
        /// </summary>
        public LaboralService(IRepositoryFactory repositoryFactory, Ralrolio.Core.Domain.IRepositoryFactoryWithTypeId<string> repositoryFactoryString)
        {
            // The entity's Mail property becomes UserEmail on the DTO; Id and UserName are copied
            // unchanged.
            FuncRalrolioUser = x => new RalrolioUserListDto
            {
                Id = x.Id,
                UserName = x.UserName,
                UserEmail = x.Mail
            };

            // Copies only scalar fields, so it reads no navigation and cannot fail on unloaded
            // relations.
            FuncProvincia = x => new ProvinciaListDto { Id = x.Id, Codigo = x.Codigo, Nombre = x.Nombre };
            RelationsProvincia = new List<Expression<Func<Provincia, object>>> {
                x => x.Poblaciones
            }.ToArray();

            // Dereferences x.Provincia directly, so a town loaded without its province throws
            // NullReferenceException; RelationsPoblacion below is what loads that reference.
            FuncPoblacion = x => new PoblacionListDto
            {
                Id = x.Id,
                Codigo = x.Codigo,
                Nombre = x.Nombre,
                Provincia = new ProvinciaListDto { Id = x.Provincia.Id, Codigo = x.Provincia.Codigo, Nombre = x.Provincia.Nombre }
            };
            RelationsPoblacion = new List<Expression<Func<Poblacion, object>>>
            {
                x => x.Provincia
            }.ToArray();

            // Flat copy of Id, Codigo and Nombre; the same PaisListDto shape is built inline for a
            // worker's nationality in FuncTrabajador.
            FuncPais = x => new PaisListDto {Id = x.Id, Codigo = x.Codigo, Nombre = x.Nombre};

            // Flat copy of Id, Codigo and Descripcion with no navigation reads.
            FuncGrupoCNOListDto = x => new GrupoCNOListDto
            {
                Id = x.Id,
                Codigo = x.Codigo,
                Descripcion = x.Descripcion
            };

            // Copies the calendar's year alongside its code and description; no related entities
            // are touched.
            FuncCalendarioListDto = x => new CalendarioListDto
            {
                Id = x.Id,
                Codigo = x.Codigo,
                Anyo = x.Anyo,
                Descripcion = x.Descripcion
            };

            // Copies each holiday's Fecha as stored, with no conversion.
            FuncFestivoListDto = x => new FestivoListDto
            {
                Id = x.Id,
                Fecha = x.Fecha,
                Descripcion = x.Descripcion
            };

            // Flat copy of Id, Codigo and Descripcion with no navigation reads.
            FuncTipoViaListDto = x => new TipoViaListDto
            {
                Id = x.Id,
                Codigo = x.Codigo,
                Descripcion = x.Descripcion
            };

            // Same shape as the contract DTO built inside the worker and record projections, which
            // construct it inline and do not call this delegate.
            FuncContratoListDto = x => new ContratoListDto
            {
                Id = x.Id,
                Codigo = x.Codigo,
                Descripcion = x.Descripcion
            };

            // Reads three relations: Categorias and ConceptosSalariales are enumerated with
            // Select, which throws ArgumentNullException if either collection is null, and
            // ConvenioSeguridadSocial is dereferenced twice, so it must be present.
            FuncConvenioListDto = x =>
            {
                // CodigoRegistro repeats ConvenioSeguridadSocial.Codigo, so the same code appears
                // both at the top level and inside the nested DTO.
                return new ConvenioListDto
                {
                    Id = x.Id,
                    AmbitoAplicacion = x.AmbitoAplicacion,
                    Anyo = x.Anyo,
                    Boletin = x.Boletin,
                    Categorias = x.Categorias
                        .Select(y => new CategoriaListDto
                        {
                            Id = y.Id,
                            Anyo = y.Anyo,
                            Codigo = y.Codigo,
                            Descripcion = y.Descripcion,
                            FechaInicio = y.FechaInicio,
                            FechaFin = y.FechaFin
                        }).ToList(),
                    Codigo = x.Codigo,
                    ConvenioSeguridadSocial = new ConvenioSeguridadSocialDto
                    {
                        Id = x.ConvenioSeguridadSocial.Id,
                        Codigo = x.ConvenioSeguridadSocial.Codigo,
                        Descripcion = x.ConvenioSeguridadSocial.Descripcion
                    },
                    CodigoRegistro = x.ConvenioSeguridadSocial.Codigo,
                    ConceptosSalariales = x.ConceptosSalariales.Select(z => new ConceptoSalarialListDto
                    {
                        Id = z.Id,
                        Codigo = z.Codigo,
                        Descripcion = z.Descripcion
                    }).ToList(),
                    FechaAplicacion = x.FechaAplicacion,
                    FechaCaducidad = x.FechaCaducidad,
                    FechaEntradaVigor = x.FechaEntradaVigor,
                    FechaPublicacion = x.FechaPublicacion,
                    FechaRevision = x.FechaRevision,
                    Descripcion = x.Descripcion
                };
            };

            // These three paths match the three navigations FuncConvenioListDto reads; removing
            // one leaves the projection reading an unloaded relation.
            this.RelationsConvenio = new List<Expression<Func<Domain.Entities.Empresas.Convenios.ConvenioMaestro, object>>>
            {
                x=> x.Categorias,
                x => x.ConvenioSeguridadSocial,
                x => x.ConceptosSalariales
            }.ToArray();

            // An EmpresaLaboral wraps a company entity: Id is taken from the wrapper, while
            // Codigo, Nombre and NifCif come from the inner x.Empresa.
            FuncEmpresa = x => {

                var result= new EmpresaLaboralListDto
                {
                    Id = x.Id,
                    Codigo = x.Empresa.Codigo,
                    Nombre = x.Empresa.NombreEmpresa,
                    NifCif = x.Empresa.NifCif
                };

                // Appends the main centre after the secondary ones, so Centros {A, B} with
                // MainCentro M yields [A, B, M]. Concat does not remove duplicates, so a centre
                // present in both appears twice, and a null MainCentro puts a null element in the
                // list that the Select then dereferences.
                result.Centros = x.Centros.Concat(new List<Domain.Entities.Empresas.Centro> { x.MainCentro })
                                          .Select(c => new CentroListDto { 
                                            Id = c.Id,
                                            Codigo = c.Codigo,
                                            Nombre = c.Nombre
                                          }).ToList();
                // Language comes only from the main centre, so MainCentro must be loaded even when
                // the centre list itself is not needed.
                result.Idioma = x.MainCentro.Idioma;

                return result;
            };
            // Loads exactly the three navigations FuncEmpresa dereferences: the inner company, the
            // main centre and the secondary centres.
            RelationsEmpresa = new List<Expression<Func<Domain.Entities.Empresas.EmpresaLaboral, object>>>
            {
                x=>x.Empresa
                ,x=>x.MainCentro
                ,x=>x.Centros
            }.ToArray();

            // Flat copy of the account fields, including whether the account is the principal one.
            FuncCuentaBancoCentroListDto = x => new CuentaBancoCentroListDto {
                Id = x.Id,
                IBAN = x.IBAN,
                Principal = x.Principal,
                TipoCuenta = x.TipoCuenta
            };

            // Builds a worker DTO with nationality, the single most recent record, and the
            // employing company with its centres.
            FuncTrabajador = x =>
            {
                var result = new TrabajadorListDto
                {
                    Id = x.Id,
                    CodigoTrabajador = x.CodigoTrabajador,
                    Nombre = x.Nombre,
                    Apellido = x.Apellido,
                    SegundoApellido = x.SegundoApellido,
                    NifCif = x.NifCif,
                    FechaNacimiento = x.FechaNacimiento,
                    NAF = x.NAF
                };

                // Nationality is dereferenced without a null check, so a worker without one, or
                // loaded without it, throws here.
                result.Nacionalidad = new PaisListDto
                {
                    Id = x.Nacionalidad.Id,
                    Codigo = x.Nacionalidad.Codigo,
                    Nombre = x.Nacionalidad.Nombre
                };

                // Sorts records by Numero descending and keeps the first, so records numbered 1, 2
                // and 3 yield record 3. First throws InvalidOperationException when the worker has
                // no records. Because Select is lazy, only that first record is projected.
                result.Ficha = x.Fichas.OrderByDescending(y => y.Numero)
                                       .Select(y =>
                                        {
                                            // Contrato and Categoria are null-checked, but
                                            // DatosContrato, DatosIdentificacion, CentroTrabajo
                                            // and ConvenioColectivo are dereferenced directly and
                                            // must all be present on the chosen record.
                                            var item = new FichaListDto
                                            {
                                                Id = y.Id,
                                                Numero = y.Numero,
                                                FechaAlta = y.DatosContrato.FechaAlta,
                                                FechaAntiguedad = y.DatosContrato.FechaAntiguedad,
                                                FechaBaja = y.DatosContrato.FechaBaja,

                                                Contrato = y.DatosContrato.Contrato != null ? new ContratoListDto{
                                                    Id = y.DatosContrato.Contrato.Id,
                                                    Codigo = y.DatosContrato.Contrato.Codigo,
                                                    Descripcion = y.DatosContrato.Contrato.Descripcion
                                                } : null,

                                                ContratoTiempoParcial = y.DatosContrato.ContratoTiempoParcial,
                                                CoeficienteTiempoParcial = y.DatosContrato.CoeficienteTiempoParcial,
                                                Tarifa = y.DatosContrato.Tarifa,

                                                CentroTrabajo = new CentroListDto {
                                                    Id = y.DatosIdentificacion.CentroTrabajo.Id,
                                                    Codigo = y.DatosIdentificacion.CentroTrabajo.Codigo,
                                                    Nombre = y.DatosIdentificacion.CentroTrabajo.Nombre
                                                },

                                                Convenio = new DataContract.Convenio.ConvenioListDto
                                                {
                                                    Id = y.DatosIdentificacion.ConvenioColectivo.Id,
                                                    Codigo = y.DatosIdentificacion.ConvenioColectivo.Codigo,
                                                    Descripcion = y.DatosIdentificacion.ConvenioColectivo.Descripcion,
                                                    Anyo = y.DatosIdentificacion.ConvenioColectivo.Anyo
                                                },

                                                Categoria = y.DatosIdentificacion.CategoriaConvenio != null ? new DataContract.Convenio.CategoriaListDto
                                                {
                                                    Id = y.DatosIdentificacion.CategoriaConvenio.Id,
                                                    Codigo = y.DatosIdentificacion.CategoriaConvenio.Codigo,
                                                    Descripcion = y.DatosIdentificacion.CategoriaConvenio.Descripcion
                                                } : null
                                            };

                                            // A null RazonDuplicacion becomes
                                            // RazonDuplicacionEnum.Ninguno, so the DTO always
                                            // carries a concrete value. FuncFicha below does not
                                            // set this field.
                                            item.RazonDuplicacion = (y.RazonDuplicacion == null ? Domain.Entities.Trabajadores.RazonDuplicacionEnum.Ninguno : y.RazonDuplicacion.Value);
                                            return item;

                                        }).First();

                // Repeats the FuncEmpresa mapping inline rather than calling it, and omits Idioma,
                // so changes to FuncEmpresa do not reach the company embedded in a worker.
                result.Empresa = new EmpresaLaboralListDto {  
                                      Id = x.Empresa.Id,
                                      Codigo = x.Empresa.Empresa.Codigo,
                                      Nombre = x.Empresa.Empresa.NombreEmpresa,
                                      NifCif = x.Empresa.Empresa.NifCif
                };

                // Same centre concatenation as in FuncEmpresa: secondary centres first, the main
                // centre last, with duplicates kept.
                result.Empresa.Centros = x.Empresa.Centros.Concat(new List<Domain.Entities.Empresas.Centro> { x.Empresa.MainCentro })
                                          .Select(c => new CentroListDto
                                          {
                                              Id = c.Id,
                                              Codigo = c.Codigo,
                                              Nombre = c.Nombre
                                          }).ToList();

                return result;
            };

            // Covers every navigation FuncTrabajador reads. Each nested Fichas.Select path loads a
            // relation on every record, and a deeper path such as DatosContrato.Contrato also
            // brings in the entities along the way.
            RelationsTrabajador = new List<Expression<Func<Domain.Entities.Trabajadores.Trabajador, object>>>
            {
                x=>x.Nacionalidad,
                x=>x.Fichas,
                x=>x.Empresa,
                x=>x.Empresa.MainCentro,
                x=>x.Empresa.Centros,
                x=>x.Empresa.Empresa,
                x=>x.Fichas.Select(y=>y.DatosIdentificacion),
                x=>x.Fichas.Select(y=>y.DatosIdentificacion.CentroTrabajo),
                x=>x.Fichas.Select(y=>y.DatosIdentificacion.ConvenioColectivo),
                x=>x.Fichas.Select(y=>y.DatosIdentificacion.CategoriaConvenio),
                x=>x.Fichas.Select(y=>y.DatosContrato.Contrato)
            }.ToArray();

            // Reaches each record's DatosParametros.FormasPago.DatosCCCPago chain together with
            // the worker's company. No mapping delegate in this constructor consumes these paths.
            this.RelationsCuentaBancoTrabajador = new List<Expression<Func<Domain.Entities.Trabajadores.Trabajador, object>>> 
            {
                x=>x.Fichas,
                x=>x.Empresa,
                x=>x.Empresa.Empresa,
                x=>x.Fichas.Select(y=>y.DatosParametros.FormasPago.DatosCCCPago),
            }.ToArray();

            // Loads each record's Departamentos alongside the company; no delegate here reads the
            // departments.
            this.RelationsDepartamentoTrabajador = new List<Expression<Func<Domain.Entities.Trabajadores.Trabajador, object>>> {
                x=>x.Fichas,
                x=>x.Empresa,
                x=>x.Empresa.Empresa,
                x=>x.Fichas.Select(y=>y.Departamentos)
            }.ToArray();

            // Projects every record in the collection's own order, without sorting or picking one,
            // so a worker with no records yields an empty list instead of an exception. The
            // per-record mapping matches FuncTrabajador's except that RazonDuplicacion is left
            // unset.
            FuncFicha = x => x.Fichas.Select(y =>
                                        {
                                            return new FichaListDto
                                            {
                                                Id = y.Id,
                                                Numero = y.Numero,
                                                FechaAlta = y.DatosContrato.FechaAlta,
                                                FechaAntiguedad = y.DatosContrato.FechaAntiguedad,
                                                FechaBaja = y.DatosContrato.FechaBaja,

                                                Contrato = y.DatosContrato.Contrato != null ? new ContratoListDto
                                                {
                                                    Id = y.DatosContrato.Contrato.Id,
                                                    Codigo = y.DatosContrato.Contrato.Codigo,
                                                    Descripcion = y.DatosContrato.Contrato.Descripcion
                                                } : null,

                                                ContratoTiempoParcial = y.DatosContrato.ContratoTiempoParcial,
                                                CoeficienteTiempoParcial = y.DatosContrato.CoeficienteTiempoParcial,
                                                Tarifa = y.DatosContrato.Tarifa,

                                                CentroTrabajo = new CentroListDto
                                                {
                                                    Id = y.DatosIdentificacion.CentroTrabajo.Id,
                                                    Codigo = y.DatosIdentificacion.CentroTrabajo.Codigo,
                                                    Nombre = y.DatosIdentificacion.CentroTrabajo.Nombre
                                                },

                                                Convenio = new DataContract.Convenio.ConvenioListDto
                                                {
                                                    Id = y.DatosIdentificacion.ConvenioColectivo.Id,
                                                    Codigo = y.DatosIdentificacion.ConvenioColectivo.Codigo,
                                                    Descripcion = y.DatosIdentificacion.ConvenioColectivo.Descripcion,
                                                    Anyo = y.DatosIdentificacion.ConvenioColectivo.Anyo
                                                },

                                                Categoria = y.DatosIdentificacion.CategoriaConvenio != null ? new DataContract.Convenio.CategoriaListDto
                                                {
                                                    Id = y.DatosIdentificacion.CategoriaConvenio.Id,
                                                    Codigo = y.DatosIdentificacion.CategoriaConvenio.Codigo,
                                                    Descripcion = y.DatosIdentificacion.CategoriaConvenio.Descripcion
                                                } : null
                                            };

                                        }).ToList();
            
            // Omits a bare x.Fichas entry, but the nested Fichas.Select paths already load the
            // collection. It includes the same per-record relations as RelationsTrabajador,
            // without nationality or centres.
            this.RelationsFicha = new List<Expression<Func<Domain.Entities.Trabajadores.Trabajador, object>>>
            {
              x => x.Empresa,
              x => x.Empresa.Empresa,
              x => x.Fichas.Select(y =>y.DatosIdentificacion),
              x => x.Fichas.Select(y=>y.DatosIdentificacion.CentroTrabajo),
              x => x.Fichas.Select(y=>y.DatosIdentificacion.ConvenioColectivo),
              x => x.Fichas.Select(y=>y.DatosIdentificacion.CategoriaConvenio),
              x => x.Fichas.Select(y=>y.DatosContrato.Contrato)
            }.ToArray();

            // Flat copy that includes the template's Tipo alongside its code and name.
            FuncPlantillaVariacion = x => new PlantillaVariacionListDto
            {
                Id = x.Id,
                Codigo = x.Codigo,
                Nombre = x.Nombre,
                Tipo = x.Tipo
            };

            // The factories are stored after every delegate is built. The second one serves
            // repositories whose entity identifiers are strings.
            RepositoryFactory = repositoryFactory;
            this.RepositoryFactoryString = repositoryFactoryString;
        }
    }
}
