using System;

namespace Norrotix.OnSitePayments.Service.Attributes
{
    /// <summary>
    /// Used for automatic registration of gRPC Service types
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class GrpcServiceAttribute : Attribute
    {
    }
}
