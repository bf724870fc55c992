using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Monitoring;
using Bugsnag.AspNet.Core;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using NLog;
using NLog.Web;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Norrotix.OnSitePayments.Service
{
	public class Program
	{
		private const		int				DefaultServicePort			= 5201;
		private static readonly Logger		_log;

		static Program()
		{
			_log = LogManager.GetCurrentClassLogger();
			_log.Info("****** OnSitePayments Service starting up ******");

			// Activity IDs are always generated in the default format, even when an incoming
			// request carries a parent ID in another format.
			Activity.ForceDefaultIdFormat = true;
		}

        public static void Main(string[] args)
		{
			//	In theory, all exceptions are thrown from a controller, and the controller-level handlers should catch them and call Bugsnag.
			//	However there is at least one scenario (attempting to make two simultaneous requests to a provider that is still being initialized)
			//	wherein the exception is being thrown from somewhere else. Adding the following unhandled exception logger as well as a lower-level
			//	Bugsnag call to Database instantiation (where our particular example was being thrown from) helps cover these other cases as well.
			AppDomain.CurrentDomain.UnhandledException += (_, exception) =>
			{
				// ExceptionObject can be an object that is not an Exception, so a placeholder
				// exception is reported in that case.
				var ex = exception.ExceptionObject as Exception ?? new Exception("Unknown unhandled exception");
				BugsnagStartupReporter.Notify(ex, groupingHash: $"Unhandled");
			};

			//	Putting exception-catching around host creation is super defensive and probably unnecessary,
			//	but as of 8/1/23 we have been unable to consistently reproduce a start failure locally to debug,
			//	so extra catching makes logging the extra context available in prod a little easier.
			try
			{
				CreateHostBuilder(args).Build().Run();
			}
			catch( Exception e )
			{
				_log.Fatal(e, "Service stopped due to exception.");
				BugsnagStartupReporter.Notify(e, groupingHash: $"Startup");
				// The exception is rethrown after reporting, so the process still ends with a
				// failure and the service host sees that startup failed.
				throw;
			}
			finally
			{
				// This flushes NLog targets before the process exits, on both the normal path and
				// the failing path.
				LogManager.Shutdown();
			}
		}

		private static IHostBuilder CreateHostBuilder(string[] args) => Host.CreateDefaultBuilder(args)
				.ConfigureServices((hostingContext, services) => services.AddBugsnag(config =>
				{
					config.ApiKey			= "YOUR_BUGSNAG_API_KEY";
					//	Release Stage Classification Rules
					//	Development: Any change on the developers local machine.
					//	Staging: Eventually after buildout we are going to have a staging/testing environment where many of the potential situations can be simulated and tested. The release stage is called Staging.
					//	Production: This is where the software ends up after developers make a change. It is the environment it is going to spend most of its time once released.
					config.ReleaseStage		= hostingContext.HostingEnvironment.EnvironmentName;
					// ReleaseStage comes from the environment name, so only an environment named
					// Production sends reports and any other name keeps Bugsnag silent.
					config.NotifyReleaseStages = new string[] { "Production" };	//	stage, dev builds will not get logged
				}))
				.ConfigureAppConfiguration((hostingContext, config) => AddAppConfiguration(hostingContext, config, args))
				.ConfigureWebHostDefaults(webBuilder => webBuilder.UseKestrel(ConfigureSsl).UseStartup<Startup>())
				.UseWindowsService()
				.ConfigureLogging(logging =>
				{
					// Default providers are removed so NLog, added by UseNLog, is the only log
					// sink. The Trace minimum leaves all level filtering to the NLog
					// configuration.
					logging.ClearProviders();
					logging.SetMinimumLevel(Microsoft.Extensions.Logging.LogLevel.Trace);
				})
				.UseNLog();

		// By default, Kestrel will listen on http://localhost:5000.
		// Use this to override to a different port and to support http2 over --http (so we can use --http1 locally to debug)
		// Port should come from config or command line by default
		// https://docs.microsoft.com/en-us/aspnet/core/grpc/troubleshoot?view=aspnetcore-5.0#unable-to-start-aspnet-core-grpc-app-on-macos
		private static void ConfigureSsl( WebHostBuilderContext context, Microsoft.AspNetCore.Server.Kestrel.Core.KestrelServerOptions options )
		{
			// A missing key reads as 0 and falls back to DefaultServicePort. An out-of-range value
			// such as 70000 or -1 also falls back, but with a warning.
			int httpPort = context.Configuration.GetValue<int>("Host:Port", 0);
			if (httpPort >= 0 && httpPort <= 65535)
			{
				if (httpPort == 0)
				{
					_log.Info($"Port for hosting the application not set. Defaulting to {DefaultServicePort}");
					httpPort = DefaultServicePort;
				}
			}
			else
			{
				_log.Warn($"Invalid port for hosting the application: {httpPort}.  Defaulting to {DefaultServicePort}");
				httpPort = DefaultServicePort;
			}

			// This is false when the key is absent.
			var localhost			= context.Configuration.GetValue<bool>("localhost", false);
			SslCertificateHelper.SetCertificate( options, httpPort, localhost );
		}

		private static void AddAppConfiguration( HostBuilderContext hostingContext, IConfigurationBuilder config, string[] args )
		{
			// A test host supplies its own configuration, so no file, command-line or secret
			// sources are added.
			var isTestRun			= hostingContext.Configuration.GetValue<bool>( "IsTestRun" );
			if( isTestRun )
			{
				return;	//	appsettings.json will already have been added and/or overridden by the test
			}

			string baseDirectory	= EnvironmentHelper.BaseDirectory;
			string appSettingsFile	= EnvironmentHelper.AppSettingsFile;

			// The base directory is created first so the path given to SetBasePath exists.
			CreateFolderIfNotExists(baseDirectory);

			_log.Info("App configuration file: " + appSettingsFile + ", Base directory: " + baseDirectory);

			// Later sources override earlier ones: the command line overrides the JSON file, and
			// user secrets override both. A missing settings file does not stop startup, and edits
			// to it are reloaded. The AppSettingsFile key records which file was used.
			config.SetBasePath( baseDirectory )
				  .AddJsonFile( appSettingsFile, optional: true, reloadOnChange: true )
				  .AddCommandLine( args )
				  .AddInMemoryCollection( new Dictionary<string, string>{ { "AppSettingsFile", appSettingsFile } } )
				  .AddUserSecrets( Assembly.GetEntryAssembly(), optional: true );
		}

		private static void CreateFolderIfNotExists(string folderPath)
		{
			if (Directory.Exists(folderPath))
			{
				//	Directory exists; no need to create it
				return;
			}

			try
			{
				Directory.CreateDirectory(folderPath);
				_log.Info("Created folder: " + folderPath);
			}
			catch (Exception ex)
			{
				// A failure here is only logged and startup continues. Because the settings file
				// is optional, the host can still start without it.
				_log.Error(ex, "Failed to create folder: " + folderPath);
			}
		}
	}
}
