using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Grpc.Core;
using Grpc.Core.Interceptors;

// What the net48 tests share: an in-test OPS service and a free loopback port.
public static class TestServers
{
	class Ops : OPS.GlobalPaymentSolution.GlobalPaymentSolutionBase { }

	// Answers each call with a response whose string fields hold "<method> <request as JSON>".
	class Echo : Interceptor
	{
		public override Task<TResponse> UnaryServerHandler<TRequest, TResponse>(TRequest request, ServerCallContext context, UnaryServerMethod<TRequest, TResponse> continuation)
		{
			var response = (IMessage)Activator.CreateInstance(typeof(TResponse));
			foreach (var field in response.Descriptor.Fields.InDeclarationOrder().Where(f => f.FieldType == FieldType.String && !f.IsRepeated))
				field.Accessor.SetValue(response, context.Method + " " + request);
			return Task.FromResult((TResponse)response);
		}
	}

	/// <summary>Starts the echoing OPS service on a loopback port of the system's choosing.</summary>
	public static Server StartOpsEcho()
	{
		var server = new Server
		{
			Services = { OPS.GlobalPaymentSolution.BindService(new Ops()).Intercept(new Echo()) },
			Ports = { new ServerPort("127.0.0.1", 0, ServerCredentials.Insecure) }
		};
		server.Start();
		return server;
	}

	public static int FreePort()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		var port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}
}
