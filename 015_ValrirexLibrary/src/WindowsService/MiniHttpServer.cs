/*
 * Small HTTP server over HttpListener: the constructor registers the prefixes and starts
 * listening, Run starts a background loop handing each request to the responder delegate on its
 * own thread-pool work item, and Stop shuts the listener down.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;


namespace Valrirex.Library.WindowsService
{
	public class MiniHTTPServer
	{
		public delegate String ResponderDelegate(HttpListenerRequest r);
		readonly HttpListener _listener = new HttpListener();
		ResponderDelegate _responderMethod;

		public MiniHTTPServer(ResponderDelegate method, params string[] prefixes)
		{
			if (!HttpListener.IsSupported)
				throw new NotSupportedException("Needs Windows XP SP2, Server 2003 or later.");

			if (prefixes == null || prefixes.Length == 0)
				throw new ArgumentException("prefixes");
			if (method == null)
				throw new ArgumentException("method");

			foreach (string p in prefixes)
				_listener.Prefixes.Add(p);

			_responderMethod = method;
			_listener.Start();
		}

		public void Run()
		{
			ThreadPool.QueueUserWorkItem((o) =>
			{
				Console.WriteLine("Webserver running...");
				try
				{
					while (_listener.IsListening)
					{
						// GetContext blocks on the loop thread until a request arrives; its
						// context becomes this work item's state, so requests are served
						// concurrently.
						ThreadPool.QueueUserWorkItem((c) =>
						{
							var ctx = c as HttpListenerContext;
							try
							{
								if (Thread.CurrentThread.Name == null)
									Thread.CurrentThread.Name = "WebServer";
								String rstr = _responderMethod(ctx.Request);
								// The reply is sent as UTF-8 with its byte count as
								// Content-Length, and finally closes the stream even when the
								// responder throws.
								byte[] buf = Encoding.UTF8.GetBytes(rstr);
								ctx.Response.ContentLength64 = buf.Length;
								ctx.Response.OutputStream.Write(buf, 0, buf.Length);
							}
							catch (Exception e)
							{ } // suppress any exceptions
							finally
							{
								// always close the stream
								ctx.Response.OutputStream.Close();
							}
						}, _listener.GetContext());
					}
				}
				catch { } // suppress any exceptions
			});
		}

		public void Stop()
		{
			_listener.Stop();
			_listener.Close();
		}
	}
}
