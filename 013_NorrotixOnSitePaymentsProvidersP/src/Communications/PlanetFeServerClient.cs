/*
 * Posts a serialised XML request to a configured server over HTTP and turns the reply body back
 * into a response model, logging sanitised copies of both. Any exception becomes an error response
 * instead of propagating.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;
using NLog;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Communications;

public class PlanetFeServerClient
{
	private static readonly Logger _log = LogManager.GetCurrentClassLogger();

	private readonly HttpClient _httpClient;

	/// <summary>
	/// Sets BaseAddress on the supplied HttpClient, which HttpClient allows only before its first
	/// request; the Uri constructor throws on an invalid FeServer value.
	/// </summary>
	public PlanetFeServerClient(HttpClient httpClient, Planet3CXmlConfiguration providerConfiguration)
	{
		_httpClient = httpClient;
		_httpClient.BaseAddress = new Uri(providerConfiguration.FeServer);
	}

	public async Task<Models.Planet3CXmlResponse> SendAndReceiveAsync<TRequest>(TRequest request)
	{
		try
		{
			_log.Info($"Connecting to FE Server: {_httpClient.BaseAddress}");

			// An empty relative path posts to the base address itself.
			var requestMessage = new HttpRequestMessage(HttpMethod.Post, "");
			var xmlString = await XmlSerializerHelper.SerializeRequestAsync(request);

			_log.Info("Sending request: " + XmlSanitizeHelper.SanitizeXmlStringForLogging(xmlString));

			requestMessage.Content = new StringContent(xmlString, Encoding.UTF8, "text/xml");

			var response = await _httpClient.SendAsync(requestMessage);
			var result = await response.Content.ReadAsStringAsync();

			_log.Info("Received: " + XmlSanitizeHelper.SanitizeXmlStringForLogging(result));

			return XmlSerializerHelper.DeserializeResponse(result);
		}
		catch (Exception exception)
		{
			_log.Error(exception.ToString());

			return ResponseHelper.BuildErrorResponse(exception.Message);
		}
	}
}
