/*
 * Lists outcomes of a payroll check, each with Spanish display text in a Description attribute.
 */
using System.ComponentModel;

namespace Ralrolio.Evolution.Laboral.WCF.DataContract
{
    public enum ComprobacionNominaEnum
    {
        /// <summary>
        /// Explicitly zero, so a default value means no check; later members take 1 to 4.
        /// </summary>
        [Description("Sin comprobación")]
        SinComprobacion = 0,
        [Description("Correcta")]
        Correcta,
        [Description("Nómina de mes incompleto")]
        NominaMesIncompleto,
        [Description("No existe nomina de mes completo anterior ")]
        NoExisteNominaMesAnteriorDeMesCompleto,
        [Description("Diferente bruto con respecto a nómina de mes anterior")]
        DiferenteBrutoNominaMesAnterior
    }
}
