using System.Reflection;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Grpc.JsonTranscoding;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Routing.Patterns;

namespace Norrotix.OnSitePayments.Service.Extensions
{
    public static class ServicesExtensions
    {
        /// <summary>
        /// Provides ability to register all gRPC services declared in the current assembly using reflection 
        /// </summary>
        /// <param name="builder"></param>
        public static void AddGrpcServices(this IEndpointRouteBuilder builder)
        {
            // Matches by attribute name only and searches only this assembly.
            var grpcServiceTypes = Assembly.GetExecutingAssembly().GetTypes()
                .Where(p => p.CustomAttributes.Any(a => a.AttributeType.Name == "GrpcServiceAttribute"));

            foreach (var grpcServiceType in grpcServiceTypes)
            {
                // MapGrpcService<T> is invoked by reflection because T is only known at runtime.
                var method = typeof(GrpcEndpointRouteBuilderExtensions).GetMethod("MapGrpcService", 1, [typeof(IEndpointRouteBuilder)])?.MakeGenericMethod(grpcServiceType);
                var conventions = (IEndpointConventionBuilder?)method?.Invoke(null, new object[] { builder });
                // hotel.proto gives SendTransactionDetails ListHotels' JSON route (POST /hotel/listhotels); its transcoded endpoint gets a route of its own.
                conventions?.Add(endpoint =>
                {
                    // Only the transcoded SendTransactionDetails endpoint carries this metadata;
                    // other endpoints keep their routes.
                    if (endpoint is RouteEndpointBuilder route && endpoint.Metadata.OfType<GrpcJsonTranscodingMetadata>().Any(m => m.MethodDescriptor.Name == "SendTransactionDetails"))
                    {
                        route.RoutePattern = RoutePatternFactory.Parse("/hotel/sendtransactiondetails");
                    }
                });
            }
        }
    }
}
