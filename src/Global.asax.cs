/*
 * Runs the start-up of an ASP.NET application that hosts the WCF services and leaves every other
 * application and session event empty. Application_Start calls LoadConfigurations, which runs a
 * fixed chain of steps: it sets the logger factory, loads modules from "bin", applies the
 * container configurations, registers report types and resource providers found by reflection,
 * sets the spreadsheet license, installs the thread principal, runs the application initializer
 * and starts an empty session list. The logger and the initializer are each created on first use,
 * so both rely on the earlier steps having run.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Core.Infraestructure.CrossCutting.Initialization;
using Ralrolio.Core.Infraestructure.CrossCutting.Logging;
using Ralrolio.Core.Infraestructure.CrossCutting.Log4Net;
using Ralrolio.Core.Infraestructure.CrossCutting.Modules;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;
using Ralrolio.Evolution.Application;
using Ralrolio.Evolution.CrossCutting.Unity;
using Ralrolio.Evolution.Domain.Entities.Authorization;
using Ralrolio.Evolution.Laboral.Presentation.WPF.ContainerConfiguration;
using Ralrolio.Evolution.Laboral.WCF.ContainerConfiguration;
using Ralrolio.Evolution.Presentation;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Unity;
using Unity;
using Unity.Lifetime;
using Ralrolio.Evolution.Reports;
using GemBox.Spreadsheet;
using Ralrolio.Evolution.Application.Helpers;

namespace Ralrolio.Evolution.Laboral.WCF
{
    public class Global 
      :  System.Web.HttpApplication
    {
		private static ILogger log;

		/// <summary>
		/// Created on first read, not in a static initializer, so the logger comes from the factory
		/// that LoadConfigurations has already set.
		/// </summary>
		private static ILogger Log
		{
			get
			{
				if (log == null)
				{
					log = LoggerManager.GetLogger<EvolutionBootstrapper>();
				}
				return log;
			}
		}

		private IApplicationInitializer applicationInitializer;

		public IApplicationInitializer ApplicationInitializer
		{
			// Resolved from the container on first read, so it must not be read before
			// LoadContainerConfigurations has registered IApplicationInitializer; in
			// LoadConfigurations it is first read at the end.
			get
			{
				if (applicationInitializer == null)
				{
					applicationInitializer = ContainerBootstrapper.Container.Resolve<IApplicationInitializer>();
				}

				return applicationInitializer;
			}
		}

        protected void Application_Start(object sender, EventArgs e)
        {
			LoadConfigurations();
		}

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
        }

        protected void Application_Error(object sender, EventArgs e)
        {
        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {
        }

		private void LoadConfigurations()
		{
			// Any exception here is logged and thrown again, so the application does not start with
			// the steps after the failing one skipped.
			try {
				LoggerManager.SetCurrent(new Ralrolio.Core.Infraestructure.CrossCutting.Log4Net.LoggerFactory());
				// Runs before the reflection scans below, which see only assemblies that are
				// already loaded.
				ModulesLoader.LoadModules("bin");
				LoadContainerConfigurations();
				LoadReportsTypes();
				LoadResourceProviders();
				ConfigureGemBoxLicense();
				ConfigurePrincipalSecurity();
				ApplicationInitializer.InitializeApplication(true);

				// The session list starts empty only after every other step has succeeded.
				SessionsInformation.Sessions = new List<SessionInformation>();

            } catch (Exception ex) {
				Log.Error("LoadConfigations", ex);
				throw;
			}
        }

		private void LoadContainerConfigurations()
		{
			try {
				IContainerConfiguration applicationContainerConfig = new RalrolioContainerConfiguration();
				IContainerConfiguration laboralContainerConfiguration = new LaboralContainerConfiguration();
				IContainerConfiguration laboralServiceContainerConfiguration = new LaboralServiceContainerConfiguration();
				IContainerConfiguration[] registeredContainers = new[] { applicationContainerConfig, laboralContainerConfiguration, laboralServiceContainerConfiguration};

				//register all modules
				IList<IContainerConfiguration> registeredContainersToOrder = new List<IContainerConfiguration>(registeredContainers);

				// OrderBy sorts by ascending Order and keeps array order for equal values, so
				// Orders 2, 1, 1 configure the second, third and first entries in that order.
				// ForEach is what runs the lazy query.
				registeredContainersToOrder.OrderBy(x => x.Order).ForEach(x => x.Configure(false));
			} catch (ReflectionTypeLoadException ex) {
				// Only the first loader exception's message is logged; the exception then goes on,
				// like any other, to the outer handler in LoadConfigurations.
				Log.Fatal("Error loading containers of modules, type load exception was: {0}", ex, ex.LoaderExceptions[0].Message);
				throw;
			}
		}

		private static void LoadReportsTypes()
		{
			// Matches classes derived from ReportBase at any depth, but not ReportBase itself.
			IEnumerable<Type> reportTypes = AllClasses.FromLoadedAssemblies()
													  .Where(x => x.IsSubclassOf(typeof(ReportBase)));

			foreach (Type reportType in reportTypes)  {
				String name = GetReportName(reportType);
				// Each report becomes a named transient registration under ReportBase. Types whose
				// name is null or empty are skipped.
				if (!String.IsNullOrEmpty(name))
					ContainerBootstrapper.Container.RegisterType(typeof(ReportBase), reportType, name, new TransientLifetimeManager());
			}
		}

		private static string GetReportName(Type reportType)
		{
			String reportName = null;

			// Reads a public field called "Name" through GetValue(null), so the field is read as
			// static. A report class with no such field, such as SalaryReport, is registered as
			// "SalaryReport".
			var fieldName = reportType.GetField("Name");
			if (fieldName == null)
				reportName = reportType.Name;
			else
				reportName = fieldName.GetValue(null).ToString();

			return reportName;
		}

		private static void LoadResourceProviders()
		{
			IEnumerable<Type> resProviders = AllClasses.FromLoadedAssemblies().
													Where(x => typeof(IResourceProvider).IsAssignableFrom(x));

			// Each provider is a container-wide single instance named by its simple type name, so
			// two providers with the same class name in different namespaces share one name.
			foreach (Type resProvider in resProviders)
				ContainerBootstrapper.Container.RegisterType(typeof(IResourceProvider), resProvider, resProvider.Name, new ContainerControlledLifetimeManager());
		}

		private void ConfigureGemBoxLicense() {
			SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");
		}

		private static void ConfigurePrincipalSecurity() {
			System.Security.Principal.IPrincipal principal =
				new Core.Application.Authentication.Principal<RalrolioPermission, Ralrolio.Evolution.Domain.Entities.Empresas.Empresa, Ralrolio.Evolution.Application.Dto.Security.RalrolioPermissionDto, Ralrolio.Evolution.Application.Dto.Empresas.EmpresaSelectableDto, Ralrolio.Evolution.Application.Dto.Security.RalrolioRoleDto>();

			// Sets the default principal for threads in this app domain. The runtime allows this
			// only once per domain.
			System.AppDomain.CurrentDomain.SetThreadPrincipal(principal);

		}

    }

}
