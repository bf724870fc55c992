global using System.Text.Json.Serialization;
global using NLog;
global using Microsoft.Extensions.Caching.Memory;
global using Duende.IdentityModel.Client;
global using Norrotix.OnSitePayments.Contracts.Configuration;
global using Norrotix.OnSitePayments.Contracts.CustomTypes;
global using Norrotix.OnSitePayments.Contracts.Hotel;
global using Norrotix.OnSitePayments.Common.Models;
global using Norrotix.OnSitePayments.Common.Helpers.Hotels;
global using Norrotix.OnSitePayments.Common.Extensions.Hotels;
global using Norrotix.OnSitePayments.Providers.Oracle.Models;
global using Norrotix.OnSitePayments.Providers.Oracle.Dto;
global using Reservation = Norrotix.OnSitePayments.Contracts.Hotel.Reservation;
// The web service's money fields ("amount", "currencyCode") have Price's shape.
global using Amount = Norrotix.OnSitePayments.Providers.Oracle.Models.Price;
global using TimeSpan = System.TimeSpan;
