/*
 * Reads the service's configuration sections from the options system, checks them, and rewrites
 * the settings file when a client submits a changed configuration. Get builds a copy with
 * credentials masked through GetConfigurationInternal, runs every section validator, and reports
 * one combined validity flag without failing the call. Set checks the incoming common section
 * first, passes the unmasked current Adyen and Gps sections to credential-preparing helpers, and
 * throws InvalidArgument on the first section that fails. Only when the result differs from the
 * current configuration does it run the payment provider's update step, write the settings file
 * and, outside test runs, terminate the process.
 */
using Norrotix.OnSitePayments.Common.Extensions;
using Norrotix.OnSitePayments.Common.Extensions.GiftCards;
using Norrotix.OnSitePayments.Common.Extensions.Hotels;
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Providers.Adyen;
using Norrotix.OnSitePayments.Providers.Adyen.Extensions;
using Norrotix.OnSitePayments.Providers.FreedomPay;
using Norrotix.OnSitePayments.Providers.FreedomPay.Extensions;
using Norrotix.OnSitePayments.Providers.Gps.Extensions;
using Norrotix.OnSitePayments.Providers.Maestro.Extensions;
using Norrotix.OnSitePayments.Providers.Oracle.Extensions;
using Norrotix.OnSitePayments.Providers.Planet3CXml;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Extensions;
using Norrotix.OnSitePayments.Service.Attributes;
using Norrotix.OnSitePayments.Service.Authorization;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Microsoft.Extensions.Options;
using NLog;
using System.Text.Json;
using System.Text.Json.Serialization;
using ErrorMessages = Norrotix.OnSitePayments.Common.ErrorMessages;
using OpsConfiguration = Norrotix.OnSitePayments.Contracts.Configuration.OpsConfiguration;

namespace Norrotix.OnSitePayments.Service.GrpcServices;

/// <summary>
/// The class keeps no configuration state between calls: each call rebuilds the configuration from
/// injected options, and the fields hold only services, the mask string and shared serializer
/// settings.
/// </summary>
[GrpcService]
[BasicAuthorization]
public class ConfigurationService : ConfigurationContract.ConfigurationContractBase
{
    /// <summary>
    /// Resolves IOptions&lt;T&gt; for each configuration section at call time, so every call sees
    /// the options values currently registered.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;
    /// <summary>
    /// Supplies the IsTestRun flag and the AppSettingsFile name used when writing the settings
    /// file.
    /// </summary>
    private readonly IConfiguration _configuration;
    /// <summary>
    /// Returned as-is in every Get response.
    /// </summary>
    private readonly Contracts.Status.ServiceInfo _serviceInfo;
    /// <summary>
    /// Stands in for non-blank secret values in masked output; blank values become an empty string,
    /// so a caller can still tell a missing credential from a stored one.
    /// </summary>
    private const string CredentialMask = "********";
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Settings used to write the settings file: indented, enums written as names, and null
    /// properties dropped so absent sections such as a null Hotel do not appear in the file.
    /// </summary>
    private static readonly JsonSerializerOptions _serializationOptions = new()
    {
        WriteIndented = true,
        Converters =
        {
            new JsonStringEnumConverter()
        },
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    };
    
    public ConfigurationService(
        IServiceProvider serviceProvider, 
        IConfiguration configuration,
        Contracts.Status.ServiceInfo serviceInfo)
    {
        _serviceProvider = serviceProvider;
        _configuration = configuration;
        _serviceInfo = serviceInfo;
    }

    /// <summary>
    /// Get never rejects an invalid configuration: it logs each failing section and returns IsValid
    /// false, with the Gps, Adyen and Oracle credential fields masked.
    /// </summary>
    public override async Task<GetResponse> Get(Empty request, ServerCallContext context)
    {
        // Validation runs on the masked copy, so any validator that inspects a masked credential
        // sees the mask string rather than the stored value.
        var opsConfiguration = GetConfigurationInternal(maskCredentials: true);

        var commonValidation = opsConfiguration.Common.IsValid();
        if (commonValidation.IsValid is false)
        {
            _log.Error(commonValidation.Message);
        }

        var paymentValidation = ValidatePaymentSectionInternal(opsConfiguration.Payment, opsConfiguration.Common);
        if (paymentValidation.IsValid is false)
        {
            _log.Error(paymentValidation.Message);
        }

        var hotelValidation = ValidateHotelSectionInternal(opsConfiguration.Hotel, opsConfiguration.Common);
        if (hotelValidation.IsValid is false)
        {
            _log.Error(hotelValidation.Message);
        }

        // The gift card check also receives the top-level Gps section, because the Gps gift card
        // validator takes both.
        var giftCardValidation = ValidateGiftCardSectionInternal(opsConfiguration.GiftCard, opsConfiguration.Common, opsConfiguration.Gps);
        if (giftCardValidation.IsValid is false)
        {
            _log.Error(giftCardValidation.Message);
        }

        var gpsValidation = ValidateGpsSectionInternal(opsConfiguration.Gps, opsConfiguration.Common);
        if (gpsValidation.IsValid is false)
        {
            _log.Error(gpsValidation.Message);
        }

        // The overall flag is the AND of all five results; if only the hotel section fails, for
        // example, IsValid is false while the configuration is still returned.
        return await Task.FromResult(
            new GetResponse()
            {
                IsValid = commonValidation.IsValid && paymentValidation.IsValid && gpsValidation.IsValid && hotelValidation.IsValid && giftCardValidation.IsValid,
                Configuration = opsConfiguration,
                ServiceInfo = _serviceInfo
            }
        );
    }

    /// <summary>
    /// Common is checked first because every later validator receives request.Common as context.
    /// The current configuration is read unmasked so that real stored credentials can flow into the
    /// request and the equality check compares real values.
    /// </summary>
    public override Task<SetResponse> Set(SetRequest request, ServerCallContext context)
    {
        var validationResult = request.Common.IsValid();
        if (validationResult.IsValid is false)
        {
            _log.Error(validationResult.Message);
            throw GrpcResponse.RpcException(StatusCode.InvalidArgument, validationResult.Message);
        }

        // A masked copy would hold "********" in place of stored secrets, so comparing against it
        // would report a change whenever secrets exist.
        var currentConfig = GetConfigurationInternal(maskCredentials: false);
        // These helpers can modify request.Payment and request.Gps in place before those sections
        // are copied into updatedConfiguration, so they must run before the copy.
        ValidatePaymentSection(request, currentConfig);
        ValidateGpsSection(request, currentConfig);
        ValidateHotelSection(request);
        ValidateGiftCardSection(request);
        
        // Host always comes from the current configuration, so Set cannot change it; it is never
        // null because GetConfigurationInternal replaces a null Host with an empty instance.
        var updatedConfiguration = new OpsConfiguration
        {
            Host = currentConfig.Host,
            Common = request.Common,
            Gps = request.Gps,
            Payment = request.Payment,
            Hotel = request.Hotel,
            GiftCard = request.GiftCard
        };
        
        // Generated protobuf messages compare by value, so an identical resubmission yields
        // IsRestarting false with no provider update and no file write.
        var configurationUpdated = currentConfig.Equals(updatedConfiguration) is false;
        if (configurationUpdated)
        {
            _log.Info("Configuration is different from the current configuration. Updating configuration...");
            // The provider step runs before the file write; if it throws, the settings file stays
            // untouched.
            UpdateExternalProviderConfigurationIfRequired(updatedConfiguration);
            UpdateAppSettings(updatedConfiguration);
            
            // IsRestarting is true even in test runs, where UpdateAppSettings returns without
            // stopping the process.
            return Task.FromResult(
                new SetResponse
                {
                    IsRestarting = true
                }
            );  
        }
        
        _log.Info("Configuration is the same as the current configuration. No update required.");
        return Task.FromResult(
            new SetResponse
            {
                IsRestarting = false
            }
        );  
    }

    /// <summary>
    /// Only the Adyen provider gets credential preparation here; the current Adyen section may be
    /// null, which the null-conditional passes through.
    /// </summary>
    private static void ValidatePaymentSection(SetRequest request, OpsConfiguration currentConfig)
    {
        if (request.Payment is not null) // if adyen credentials empty, check is currentConfig is valid and assign to request object.
        {
            switch (request.Payment.ProviderCase)
            {
                case PaymentConfiguration.ProviderOneofCase.Adyen:
                    request.Payment.Adyen.PrepareAdyenCredentials(currentConfig.Payment?.Adyen);
                    break;
            }
        }
        // Runs even when Payment is null; the internal validator treats that as valid.
        var validationResult = ValidatePaymentSectionInternal(request.Payment, request.Common);

        if (validationResult.IsValid is false)
        {
            _log.Error(validationResult.Message);
            throw GrpcResponse.RpcException(StatusCode.InvalidArgument, validationResult.Message);
        }
    }
    
    /// <summary>
    /// Returns a result instead of throwing so that Get can log failures and Set can throw them. It
    /// first checks the generic section, stops on failure, then checks the selected provider
    /// against the common and payment sections. A section with no provider set lands in the default
    /// branch and is reported as unsupported.
    /// </summary>
    private static ValidationResult ValidatePaymentSectionInternal(
        PaymentConfiguration? paymentConfig,
        CommonConfiguration commonConfig)
    {
        if (paymentConfig is null) // Payment section is not set or being updated
        {
            return new ValidationResult(true);
        }
                
        var paymentConfigValidationResult = paymentConfig.IsValid();
        if (paymentConfigValidationResult.IsValid is false)
        {
            return paymentConfigValidationResult;
        }

        return paymentConfig.ProviderCase switch
        {
            PaymentConfiguration.ProviderOneofCase.Adyen => paymentConfig.Adyen.IsValid(commonConfig, paymentConfig),
            PaymentConfiguration.ProviderOneofCase.FreedomPay => paymentConfig.FreedomPay.IsValid(commonConfig, paymentConfig),
            PaymentConfiguration.ProviderOneofCase.Planet3CXml => paymentConfig.Planet3CXml.IsValid(commonConfig, paymentConfig),
            _ => new ValidationResult(isValid: false, message: ErrorMessages.CommonErrorMessages.InvalidArgumentProviderNotSupported(paymentConfig.ProviderCase.ToString()))
        };
    }
    
    /// <summary>
    /// An absent hotel section is accepted without validation; otherwise a failure is logged and
    /// thrown as InvalidArgument.
    /// </summary>
    private static void ValidateHotelSection(SetRequest request)
    {
        var hotelConfig = request.Hotel;
        if (hotelConfig is null) // Hotel section is not set or being updated
        {
            return;
        }
        
        var validationResult = ValidateHotelSectionInternal(hotelConfig, request.Common);
        if (validationResult.IsValid is false)
        {
            _log.Error(validationResult.Message);
            throw GrpcResponse.RpcException(StatusCode.InvalidArgument, validationResult.Message);
        }
    }

    /// <summary>
    /// Same two-stage pattern as payment: generic hotel check first, then the Oracle or Maestro
    /// check, with any other provider case rejected.
    /// </summary>
    private static ValidationResult ValidateHotelSectionInternal(HotelConfiguration? hotel, CommonConfiguration common)
    {
        if(hotel is null) // Hotel section is not set or being updated
        {
            return new ValidationResult(true);
        }

        var hotelsValidationResult = hotel.IsValid();
        if (hotelsValidationResult.IsValid is false)
        {
            return hotelsValidationResult;
        }

        return hotel.ProviderCase switch
        {
            HotelConfiguration.ProviderOneofCase.Oracle => hotel.Oracle.IsValid(common, hotel),
            HotelConfiguration.ProviderOneofCase.Maestro => hotel.Maestro.IsValid(common, hotel),
            _ => new ValidationResult(isValid: false, message: ErrorMessages.CommonErrorMessages.InvalidArgumentProviderNotSupported(hotel.ProviderCase.ToString()))
        };
    }

    /// <summary>
    /// Passes request.Gps along, which may be null when the request carries no Gps section.
    /// </summary>
    private static void ValidateGiftCardSection(SetRequest request)
    {
        var giftCard = request.GiftCard;
        if(giftCard is null) // giftCard section is not set or being updated
        {
            return;
        }
        
        var validationResult = ValidateGiftCardSectionInternal(giftCard, request.Common, request.Gps);
        if (validationResult.IsValid is false)
        {
            _log.Error(validationResult.Message);
            throw GrpcResponse.RpcException(StatusCode.InvalidArgument, validationResult.Message);
        }
    }

    /// <summary>
    /// Gps is the only gift card provider accepted; its check receives the top-level Gps section
    /// and the common section.
    /// </summary>
    private static ValidationResult ValidateGiftCardSectionInternal(GiftCardConfiguration? giftCard, CommonConfiguration common, GpsConfiguration? gps)
    {
        if(giftCard is null) // giftCard section is not set or being updated
        {
            return new ValidationResult(true);
        }
        
        var giftCardsValidationResult = giftCard.IsValid();
        if (giftCardsValidationResult.IsValid is false)
        {
            return giftCardsValidationResult;
        }

        return giftCard.ProviderCase switch
        {
            GiftCardConfiguration.ProviderOneofCase.Gps => giftCard.Gps.IsValid(gps, common),
            _ => new ValidationResult(isValid: false, message: ErrorMessages.CommonErrorMessages.InvalidArgumentProviderNotSupported(giftCard.ProviderCase.ToString()))
        };
    }

    /// <summary>
    /// gpsConfig and request.Gps refer to the same object, so credential preparation affects both
    /// the validated section and the section later saved.
    /// </summary>
    private static void ValidateGpsSection(SetRequest request, OpsConfiguration currentConfig)
    {
        var gpsConfig = request.Gps;
        if (gpsConfig is null) // Gps section is not set or being updated
        {
            return;
        }
        
        // The current Gps section may be null when no Gps configuration is stored.
        request.Gps.PrepareGpsCredentials(currentConfig.Gps);
        
        var validationResult = ValidateGpsSectionInternal(gpsConfig, request.Common);
        if (validationResult.IsValid is false)
        {
            _log.Error(validationResult.Message);
            throw GrpcResponse.RpcException(StatusCode.InvalidArgument, validationResult.Message);
        }
    }
    
    /// <summary>
    /// A missing Gps section counts as valid; otherwise only the section's own check against the
    /// common section applies.
    /// </summary>
    private static ValidationResult ValidateGpsSectionInternal(GpsConfiguration? gps, CommonConfiguration common)
    {
        if (gps is not null)
        {
            return gps.IsValid(common);
        }
        
        return new ValidationResult(true);
    }
    
    /// <summary>
    /// Only the payment section has an external update step; hotel or gift card changes alone
    /// trigger nothing here.
    /// </summary>
    private void UpdateExternalProviderConfigurationIfRequired(OpsConfiguration newConfig)
    {
        if (newConfig.Payment is null)
        {
            return;
        }

        // GetValue<bool> yields false when the key is missing.
        var isTestRun = _configuration.GetValue<bool>("IsTestRun");
        switch (newConfig.Payment.ProviderCase)
        {
            case PaymentConfiguration.ProviderOneofCase.FreedomPay:
                FreedomPayPaymentProvider.UpdateExternalProviderConfigurationIfRequired(newConfig, isTestRun);
                break;
            case PaymentConfiguration.ProviderOneofCase.Planet3CXml:
                Planet3CXmlPaymentProvider.UpdateExternalProviderConfigurationIfRequired();
                break;
            case PaymentConfiguration.ProviderOneofCase.Adyen:
                AdyenPaymentProvider.UpdateExternalProviderConfigurationIfRequired();
                break;
            // In Set this branch is only reachable for a provider the validator already accepted,
            // so it mirrors the validator's unsupported-provider result.
            default:
                throw GrpcResponse.RpcException(StatusCode.InvalidArgument, ErrorMessages.CommonErrorMessages.InvalidArgumentProviderNotSupported(newConfig.Payment.ProviderCase.ToString()));
        }
    }
    
    /// <summary>
    /// Returns null when the options type is not registered or when its value equals a freshly
    /// constructed T. Unbound options come back as a default instance, so a settings file without a
    /// Hotel section yields null here, and that section is then omitted from responses and from the
    /// rewritten file.
    /// </summary>
    private T? GetConfiguration<T>() where T: class, new()
    {
        var options = _serviceProvider.GetService<IOptions<T>>();
        var config = options?.Value;

        var defaultConfigInstance = new T();
        
        return config?.Equals(defaultConfigInstance) ?? false
            ? null
            : config;
    }
    
    /// <summary>
    /// Each section is cloned so that masking and attaching provider settings change copies, not
    /// the options instances that the rest of the application reads.
    /// </summary>
    private OpsConfiguration GetConfigurationInternal(bool maskCredentials)
    {
        var currentConfiguration = new OpsConfiguration()
        {
            Host = GetConfiguration<HostConfiguration>()?.Clone(),
            Gps = GetConfiguration<GpsConfiguration>()?.Clone(),
            Common = GetConfiguration<CommonConfiguration>()?.Clone(),
            Payment = GetConfiguration<PaymentConfiguration>()?.Clone(),
            Hotel = GetConfiguration<HotelConfiguration>()?.Clone(),
            GiftCard = GetConfiguration<GiftCardConfiguration>()?.Clone(),
        };

        // mask credentials in Gps configuration before returning
        if (currentConfiguration.Gps is not null && maskCredentials)
        {
            // An empty ClientId stays empty while "abc" becomes "********".
            currentConfiguration.Gps.ClientId = string.IsNullOrWhiteSpace(currentConfiguration.Gps.ClientId) ? string.Empty : CredentialMask;
            currentConfiguration.Gps.ClientSecret = string.IsNullOrWhiteSpace(currentConfiguration.Gps.ClientSecret) ? string.Empty : CredentialMask;
        }

        // Include Provider specific configuration in the response
        // This currently needs to be done on a Provider-by-Provider basis until the Configuration API
        // is refactored to be more generic.
        currentConfiguration.Host ??= new ();
        
        // The switch uses the stored PaymentProvider name, not the oneof case, and fills the oneof
        // from a separately registered options type; an unmatched name leaves the oneof as bound.
        switch (currentConfiguration.Payment?.PaymentProvider)
        {
            case "Adyen":
                currentConfiguration.Payment.Adyen = _serviceProvider.GetService<IOptions<AdyenConfiguration>>().Value.Clone();
                // Adyen credentials are masked only when a credentials object is present and
                // masking is requested.
                if (currentConfiguration.Payment.Adyen?.AdyenCredentials != null && maskCredentials)
                {
                    currentConfiguration.Payment.Adyen.AdyenCredentials.KeyIdentifier =
                        string.IsNullOrWhiteSpace(currentConfiguration.Payment.Adyen.AdyenCredentials.KeyIdentifier) ? string.Empty : CredentialMask;
                    currentConfiguration.Payment.Adyen.AdyenCredentials.Password =
                        string.IsNullOrWhiteSpace(currentConfiguration.Payment.Adyen.AdyenCredentials.Password) ? string.Empty : CredentialMask;
                }
                
                break;
            case "FreedomPay":
                currentConfiguration.Payment.FreedomPay = _serviceProvider.GetService<IOptions<FreedomPayConfiguration>>().Value.Clone();
                break;
            case "Planet3CXml":
                currentConfiguration.Payment.Planet3CXml = _serviceProvider.GetService<IOptions<Planet3CXmlConfiguration>>().Value.Clone();
                break;
        }
        
        // Oracle has four secret fields masked; Maestro settings are returned unmasked.
        switch (currentConfiguration.Hotel?.HotelProvider)
        {
            case "Maestro":
                currentConfiguration.Hotel.Maestro = _serviceProvider.GetService<IOptions<MaestroHotelConfiguration>>().Value.Clone();
                break;
            case "Oracle":
                currentConfiguration.Hotel.Oracle = _serviceProvider.GetService<IOptions<OracleHotelConfiguration>>().Value.Clone();
                if (maskCredentials)
                {
                    currentConfiguration.Hotel.Oracle.AppKey = string.IsNullOrWhiteSpace(currentConfiguration.Hotel.Oracle.AppKey) ? string.Empty : CredentialMask;
                    currentConfiguration.Hotel.Oracle.EnterpriseKey = string.IsNullOrWhiteSpace(currentConfiguration.Hotel.Oracle.EnterpriseKey) ? string.Empty : CredentialMask;
                    currentConfiguration.Hotel.Oracle.Password = string.IsNullOrWhiteSpace(currentConfiguration.Hotel.Oracle.Password) ? string.Empty : CredentialMask;
                    currentConfiguration.Hotel.Oracle.ClientSecret = string.IsNullOrWhiteSpace(currentConfiguration.Hotel.Oracle.ClientSecret) ? string.Empty : CredentialMask;
                }
                break;
        }
        
        // Gps is the only gift card provider name recognised here.
        switch(currentConfiguration.GiftCard?.GiftCardProvider)
        {
            case "Gps":
                currentConfiguration.GiftCard.Gps = _serviceProvider.GetService<IOptions<GpsGiftCardConfiguration>>().Value.Clone();
                break;
        }

        return currentConfiguration;
    }
    
    /// <summary>
    /// Replaces the whole settings file with the serialized configuration, so any settings not
    /// modelled in OpsConfiguration are lost from that file.
    /// </summary>
    private void UpdateAppSettings(OpsConfiguration newConfig)
    {
        var configPath = ApplicationPathsHelper.GetApplicationConfigurationPath();
        // Falls back to appsettings.json when no file name is configured, which is why the
        // null-forgiving operator below holds.
        var appSettingsFile = _configuration.GetValue("AppSettingsFile", "appsettings.json");
        var filePath = Path.Combine(configPath, appSettingsFile!);

        _log.Info("Updating configuration in " + filePath);
        var jsonContent = JsonSerializer.Serialize(newConfig, _serializationOptions);
        
        File.WriteAllText(filePath, jsonContent);

        // In test runs the file is written but the process keeps running.
        var isTestRun = _configuration.GetValue<bool>("IsTestRun", false);
        if (isTestRun)
        {
            _log.Info("Configuration updated!  Not restarting as running in test mode.");
            return;
        }
        
        _log.Warn("Configuration updated! Application needs restart...");
        StopApplication();
    }
    
    /// <summary>
    /// Fire-and-forget, so Set returns and its response can be sent during the one-second delay.
    /// FailFast ends the process at once, without running finally blocks or normal shutdown
    /// handlers.
    /// </summary>
    private static void StopApplication()
    {
        // After giving the client some time to receive the response, stop the application.
        Task.Run(async () =>
        {
            await Task.Delay(1000);                

            // Immediately terminate the application to trigger the 'on-exit' restart.
            Environment.FailFast("Application is shutting down to trigger restart.");
        });
    }    
}
