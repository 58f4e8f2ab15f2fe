/*
 * Checks that a real WCF client gets the same answers as the in-process service. It first seeds a
 * worker and a second record card through the fixture's service. It then hosts the service over
 * HTTP on a free local port and reads both back through a channel built from the shared contract.
 * The host is closed even when an assertion fails.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Ralrolio.Evolution.Laboral.Domain.Entities.Trabajadores;
using Ralrolio.Evolution.Laboral.Application.Dto.Empresas.Convenios;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Empresa;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Maestro;
using Ralrolio.Evolution.Laboral.WCF.DataContract.Trabajador;
using Ralrolio.Evolution.Laboral.WCF.Services.Implementation;
using Xunit;

namespace Ralrolio.Evolution.Laboral.WCF.Tests;

/// <summary>
/// Calls the service over HTTP, hosted by LaboralServiceHostFactory, from a client that shares ILaboralWCFService.
/// </summary>
[Collection("Service")]
public class ClienteWcfTests
{
    private readonly ServiceFixture fixture;

    public ClienteWcfTests(ServiceFixture fixture)
    {
        this.fixture = fixture;
    }

    [Fact]
    public void A_client_sharing_the_contract_gets_the_agreement_and_a_record_card_by_number()
    {
        // Seeds worker T14-01 of company E001 on agreement 28000595 with a card starting
        // 2026-01-01; the agreement code is the one queried below.
        fixture.WcfService.SaveOrUpdateTrabajador(
            new TrabajadorListDto { CodigoTrabajador = "T14-01", Nombre = "Ana", Apellido = "Cliente", NifCif = "T14-01X", Nacionalidad = new PaisListDto { Codigo = 724 }, Empresa = new EmpresaLaboralListDto { Codigo = "E001" } },
            null,
            new DatosIdentificacionListDto { CentroTrabajo = new CentroListDto { Codigo = "C01" }, ConvenioColectivo = new ConvenioListDto { Codigo = "28000595" }, CategoriaConvenio = new CategoriaListDto { Codigo = 1, Anyo = 2026 } },
            new DatosContratoListDto { Contrato = new ContratoListDto { Codigo = 100 }, FechaAlta = new DateTime(2026, 1, 1) }, null, null, null);
        // Cloning closes card 1 on 2026-03-31 and opens card 2 on 2026-05-01, the two dates read
        // back through the client.
        fixture.WcfService.CloneFicha("E001", "T14-01", new DateTime(2026, 3, 31), new DateTime(2026, 5, 1), RazonDuplicacionEnum.Recontratacion);

        // Port 0 lets the system pick a free port; the listener is stopped at once so the service
        // host can bind that same port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var address = new Uri($"http://localhost:{((IPEndPoint)listener.LocalEndpoint).Port}/LaboralService.svc");
        listener.Stop();
        // The factory gets the service type's full name as the constructor string, and its result
        // is cast to ServiceHost so it can be opened and closed here.
        var host = (ServiceHost)new LaboralServiceHostFactory().CreateServiceHost(typeof(LaboralService).FullName, new[] { address });
        host.Open();
        try
        {
            ILaboralWCFService client = new ChannelFactory<ILaboralWCFService>(new BasicHttpBinding(), new EndpointAddress(address)).CreateChannel();

            // The three categories must survive serialization over BasicHttpBinding, so the count
            // also checks the list reaches the client intact.
            Assert.Equal(3, client.GetConvenioByCodigo("28000595").Categorias.Count);
            Assert.Equal(new DateTime(2026, 3, 31), client.GetFichaTrabajador("E001", "T14-01", 1).FechaBaja);
            Assert.Equal(new DateTime(2026, 5, 1), client.GetFichaTrabajador("E001", "T14-01", 2).FechaAlta);
        }
        finally
        {
            // Closing in finally frees the port even when an assertion fails.
            host.Close();
        }
    }
}
