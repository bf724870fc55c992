/*
 * Registers the service's dependencies and builds its HTTP pipeline: authentication through a
 * "Basic" scheme run by BasicAuthenticationHandler, gRPC with an interceptor on every call plus
 * JSON transcoding, and payment, GPS, gift-card and language services bound from configuration.
 */
namespace Norrotix.OnSitePayments.Service;

using Common.Grpc;
using Common.Helpers;
using Extensions;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using NLog;
using System;
using Authorization;

public class Startup(IConfiguration configuration)
{
	private static readonly Logger _log = LogManager.GetCurrentClassLogger();
	private IConfiguration _configuration = configuration;

	public void ConfigureServices(IServiceCollection services)
	{
		// Any registration failure is logged as fatal and rethrown, so the host fails to start
		// instead of running half-configured.
		try
		{
			_ = services.AddMemoryCache();

			_ = services.AddAuthentication()
				.AddScheme<AuthenticationSchemeOptions, BasicAuthenticationHandler>("Basic", null);

			_ = services.AddAuthorization();

			_ = services
				.AddGrpc(options => options.Interceptors.Add<GrpcInterceptor>())
				.AddJsonTranscoding();

			_ = services.AddGrpcReflection();
			_ = services.AddHttpClient();

			services.AddPaymentProviderServices(_configuration);
			services.AddGpsServices(_configuration);
			services.AddGiftCardProviderServices(_configuration);
			services.AddLanguageResources(_configuration);

		}
		catch (Exception ex)
		{
			_log.Fatal(ex, "The service configuration has failed during start-up.");
			throw;
		}
	}

	public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IServiceProvider serviceProvider, IHostApplicationLifetime appLifetime)
	{
		if (EnvironmentHelper.IsDevelopment())
		{
			_ = app.UseDeveloperExceptionPage();
		}

		_ = app.UseRouting();

		// Authentication must sit after routing and before authorization, so the endpoint's
		// requirements are checked against a user who is already established.
		_ = app.UseAuthentication();
		_ = app.UseAuthorization();

		_ = app.UseEndpoints(endpoints =>
		{
			// Reflection is exposed only in development; the application's gRPC services are
			// mapped in every environment.
			if (EnvironmentHelper.IsDevelopment())
			{
				_ = endpoints.MapGrpcReflectionService();
			}
			endpoints.AddGrpcServices();
		});
	}
}
