/*
 * Builds the documents for one card (Ficha) of a company's worker: contract or fixed-discontinuous
 * call-up communications, the company unemployment certificate and affiliation movements. Each
 * operation resolves the worker and card, maps the requested kind to a TipoDocumentoEnum, and has
 * the matching service build a document whose Render output becomes the data. Kinds about a leave
 * need the card's FechaBaja; without it nothing is rendered, and a DocumentoDto carrying only the
 * error comes back instead of a fault. DocumentoFicha fills the common worker and company fields
 * of every result.
 */
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Domain.Enums.Contratos;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using System.ServiceModel;
using System;

namespace Ralrolio.Evolution.Laboral.WCF.Services.Implementation
{
    public partial class LaboralService
    {
        public DocumentoDto GetFicheroContratoOrLLamamientoFijoDiscontinuo(string codigoEmpresa, string codigoTrabajador, TipoComunicacionContratoEnum tipoComunicacion, bool indicadorIncorporacionActividad, int? numeroFicha)
        {
            Ficha ficha = ObtenerFichaTrabajador(ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador), numeroFicha);
            // Contrato and LlamamientoFijoDiscontinuo map to their own types, and any other value
            // is treated as a call-up leave (LLamamientoBaja).
            TipoDocumentoEnum tipo = tipoComunicacion == TipoComunicacionContratoEnum.Contrato ? TipoDocumentoEnum.Contrato
                : tipoComunicacion == TipoComunicacionContratoEnum.LlamamientoFijoDiscontinuo ? TipoDocumentoEnum.LLamamiento : TipoDocumentoEnum.LLamamientoBaja;
            // A leave cannot be dated without FechaBaja, so the document comes back without data,
            // with FechaAlta as period and the error text.
            if (tipo == TipoDocumentoEnum.LLamamientoBaja && ficha.FechaBaja == null)
                return DocumentoFicha(ficha, tipo, ficha.FechaAlta, null, SinFechaBaja(ficha));
            // The service receives the caller's original tipoComunicacion and incorporation flag,
            // and Render turns its result into the bytes.
            byte[] data = ContratoTrabajoService.ObtenerComunicacionContrato(ficha, tipoComunicacion, indicadorIncorporacionActividad).Render();
            // The period is the leave date for a leave and the start date otherwise; FechaBaja has
            // a value here because the null case returned above.
            return DocumentoFicha(ficha, tipo, tipo == TipoDocumentoEnum.LLamamientoBaja ? ficha.FechaBaja.Value : ficha.FechaAlta, data, null);
        }

        public DocumentoDto GetFicheroCertificadoEmpresaDesempleo(string codigoEmpresa, string codigoTrabajador, int? numeroFicha)
        {
            Ficha ficha = ObtenerFichaTrabajador(ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador), numeroFicha);
            // A cessation certificate needs the leave date; without it an error document is
            // returned.
            if (ficha.FechaBaja == null)
                return DocumentoFicha(ficha, TipoDocumentoEnum.CertificadoCese, ficha.FechaAlta, null, SinFechaBaja(ficha));
            var certificado = CertificadoEmpresaService.ObtenerCertificadoCese(ficha);
            DocumentoDto documento = DocumentoFicha(ficha, TipoDocumentoEnum.CertificadoCese, ficha.FechaBaja.Value, certificado.Render(), null);
            // With no calculated payroll bases the certificate is still returned with its data,
            // and Warning tells the caller that it lacks contribution bases.
            if (certificado.Bases.Count == 0)
                documento.Warning = string.Format("No hay nóminas calculadas de la ficha {0} del trabajador {1}: el certificado no lleva bases de cotización", ficha.Numero, codigoTrabajador);
            return documento;
        }

        public DocumentoDto GetFicheroAFIAltaBajaModificacionEliminacion(string codigoEmpresa, string codigoTrabajador, TipoMovimientoAFIEnum tipoMovAfi, AutorizadoSistemaRedListDto autorizadoSistemaRed, int? numeroFicha)
        {
            Ficha ficha = ObtenerFichaTrabajador(ObtenerTrabajadorEmpresa(codigoEmpresa, codigoTrabajador), numeroFicha);
            // Any value outside the four named ones falls to MovimientoAfiliacionEliminacionBaja,
            // which then needs a leave date.
            TipoDocumentoEnum tipo = tipoMovAfi switch
            {
                TipoMovimientoAFIEnum.Alta => TipoDocumentoEnum.MovimientoAfiliacionAlta,
                TipoMovimientoAFIEnum.Baja => TipoDocumentoEnum.MovimientoAfiliacionBaja,
                TipoMovimientoAFIEnum.Modificacion => TipoDocumentoEnum.MovimientoAfiliacionModificacionAlta,
                TipoMovimientoAFIEnum.EliminacionAlta => TipoDocumentoEnum.MovimientoAfiliacionEliminacionAlta,
                _ => TipoDocumentoEnum.MovimientoAfiliacionEliminacionBaja
            };
            // Both leave kinds require FechaBaja and are dated by it; the other kinds use
            // FechaAlta.
            bool baja = tipo == TipoDocumentoEnum.MovimientoAfiliacionBaja || tipo == TipoDocumentoEnum.MovimientoAfiliacionEliminacionBaja;
            if (baja && ficha.FechaBaja == null)
                return DocumentoFicha(ficha, tipo, ficha.FechaAlta, null, SinFechaBaja(ficha));
            // The authorisation key and holder name of the Sistema RED authorised party are passed
            // into the movement.
            byte[] data = MovimientoAfiliacionService.ObtenerMovimientoAfiliacion(ficha, tipoMovAfi, autorizadoSistemaRed.ClaveAutorizacion, autorizadoSistemaRed.NombreTitularAutorizacion).Render();
            return DocumentoFicha(ficha, tipo, baja ? ficha.FechaBaja.Value : ficha.FechaAlta, data, null);
        }

        private static string SinFechaBaja(Ficha ficha)
        {
            return string.Format("La ficha {0} del trabajador {1} no tiene fecha de baja", ficha.Numero, ficha.Trabajador.CodigoTrabajador);
        }

        /// <summary>
        /// A worker document of the card; without data (and with the error) when it cannot be made.
        /// </summary>
        private static DocumentoDto DocumentoFicha(Ficha ficha, TipoDocumentoEnum tipo, DateTime periodo, byte[] data, string error)
        {
            // Extension is set to txt only when there is data, so an error document carries
            // neither data nor extension; Informacion names the card number.
            return new DocumentoDto
            {
                TipoDocumento = tipo,
                Periodo = periodo,
                CodigoTrabajador = ficha.Trabajador.CodigoTrabajador,
                NifCifTrabajador = ficha.Trabajador.NifCif,
                CodigoEmpresa = ficha.Trabajador.Empresa.Empresa.Codigo,
                NifCifEmpresa = ficha.Trabajador.Empresa.Empresa.NifCif,
                Informacion = string.Format("Ficha {0}", ficha.Numero),
                Data = data,
                Extension = data == null ? null : "txt",
                Error = error
            };
        }
    }
}
