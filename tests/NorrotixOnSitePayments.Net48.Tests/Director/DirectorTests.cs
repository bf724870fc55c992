/*
 * Starts the Director executable under mono from a temporary copy of its build output and rewrites
 * its config to use a free loopback URL and a chosen OPS version. It then polls the ping route
 * until Director answers 200. RunningDirector is the shared class fixture of DirectorTests. That
 * class's constructor writes the V1 settings file so it points at an in-process gRPC echo server.
 * It also starts an HttpListener that queues every request sent to it, and each test drives
 * Director through Call and checks the "status body" text. DirectorV2Tests builds its own chain:
 * TLS certificates, the payment service on port 5201, the terminal program, and then a
 * RunningDirector set to V2. Each process is killed and each temporary folder deleted in Dispose
 * or finally.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using Xunit;

// Director (005) run by Mono from a copy of its output; Mono reads its V1 appSettings.json path as one file name.
public class RunningDirector : IDisposable
{
	/// <summary>
	/// A GUID makes the folder unique to each instance, and Dispose deletes it with everything
	/// copied or written into it.
	/// </summary>
	public readonly string Folder = Path.Combine(Path.GetTempPath(), "director-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// The URL ends in "/", so Call can append route paths directly, while the constructor trims
	/// that slash before writing the address into the config.
	/// </summary>
	public readonly string Url = "http://127.0.0.1:" + TestServers.FreePort() + "/";
	/// <summary>
	/// Backslash is not a directory separator on Unix and the Windows-style path does not count as
	/// rooted there, so Combine appends it whole: the result is one file in Folder whose name
	/// contains the backslashes.
	/// </summary>
	public string V1Settings => Path.Combine(Folder, @"C:\Program Files (x86)\ShoWare\OnsitePaymentService\appSettings.json");
	/// <summary>
	/// The mono process running Director; Dispose kills it.
	/// </summary>
	readonly Process process;

	/// <summary>
	/// xUnit builds the class fixture through this public constructor (V1, no CA file);
	/// DirectorV2Tests uses the internal one.
	/// </summary>
	public RunningDirector() : this("V1", null) { }

	internal RunningDirector(string opsVersion, string caFile)
	{
		// Folder does not exist yet, so cp -r creates it as a copy of the build folder rather than
		// nesting the build folder inside it.
		Copy(Built("005_Director"), Folder);
		var config = Path.Combine(Folder, "Director.exe.config");
		File.WriteAllText(config, File.ReadAllText(config).Replace("http://127.0.0.1:8888", Url.TrimEnd('/')).Replace("\"V1\"", "\"" + opsVersion + "\""));
		// UseShellExecute must be false for EnvironmentVariables to be applied to the child
		// process.
		var start = new ProcessStartInfo("mono", "Director.exe") { WorkingDirectory = Folder, UseShellExecute = false };
		start.EnvironmentVariables.Remove("MONO_IOMAP"); // its C:\ paths are file names in the working folder, as the README starts it
		// Only the V2 test passes a CA file. gRPC reads its TLS root certificates from this
		// variable, so Director accepts the service's certificate signed by that CA.
		if (caFile != null)
			start.EnvironmentVariables["GRPC_DEFAULT_SSL_ROOTS_FILE_PATH"] = caFile;
		process = Process.Start(start);
		// Until something listens, Call returns only a WebException status name such as
		// ConnectFailure, which never starts with "200". Polling therefore repeats every 250 ms.
		for (var waited = 0; !Call("ping").StartsWith("200"); waited += 250)
		{
			// waited counts only the sleeps, so the real wait can exceed 60 s by the time spent in
			// the requests. Mono exiting early fails the assert at once.
			Assert.True(waited < 60000 && !process.HasExited, "no Director");
			Thread.Sleep(250);
		}
	}

	/// <summary>
	/// Replaces the test project's path segment in the current base directory with the given part,
	/// so the same configuration and framework subfolders are expected under that project. For
	/// example, ".../tests/NorrotixOnSitePayments.Net48.Tests/bin/Debug/net48/" becomes
	/// ".../005_Director/bin/Debug/net48/".
	/// </summary>
	public static string Built(string part) => AppDomain.CurrentDomain.BaseDirectory.Replace(Path.Combine("tests", "NorrotixOnSitePayments.Net48.Tests"), part);

	/// <summary>
	/// Both paths are passed to cp unquoted, so neither may contain a space; the call blocks until
	/// cp exits.
	/// </summary>
	public static void Copy(string from, string to) => Process.Start("cp", "-r " + from + " " + to).WaitForExit();

	// GET, or POST with a body (' for "); answers "status body" (" shown as ').
	public string Call(string path, string json = null, string user = "tester")
	{
		// Every call sends DirectorUserHeader as "tester" unless user is null, which is how the
		// refusal case is reached.
		var request = (HttpWebRequest)WebRequest.Create(Url + path);
		if (user != null)
			request.Headers["DirectorUserHeader"] = user;
		// A body turns the request into a JSON POST; without one it stays a GET.
		if (json != null)
		{
			request.Method = "POST";
			request.ContentType = "application/json";
			// Test JSON is written with ' so it needs no escaping; as a result a literal
			// apostrophe cannot be sent in a value.
			var bytes = Encoding.UTF8.GetBytes(json.Replace('\'', '"'));
			using (var body = request.GetRequestStream())
				body.Write(bytes, 0, bytes.Length);
		}
		HttpWebResponse response;
		// HTTP error statuses raise WebException with the response attached, and the first catch
		// keeps that response, so a 500 comes back as "500 <body>" just like a 200. A failure with
		// no response, such as a refused connection, returns only the status name with no number.
		try { response = (HttpWebResponse)request.GetResponse(); }
		catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
		catch (WebException e) { return e.Status + ""; }
		// The reply's " becomes ', so asserts use ' as well; a quote that was escaped in the body
		// shows up as \'.
		using (response)
			return (int)response.StatusCode + " " + new StreamReader(response.GetResponseStream()).ReadToEnd().Replace('"', '\'');
	}

	public void Dispose()
	{
		// Waits at most 10 s for mono to exit before the copied folder is removed.
		process.Kill();
		process.WaitForExit(10000);
		Directory.Delete(Folder, true);
	}
}

// OpsVersion V1 against an in-test OPS service; posts to caller URLs go to an in-test site.
public class DirectorTests : IClassFixture<RunningDirector>, IDisposable
{
	/// <summary>
	/// One Director process serves every test in this class, so state set through it, such as the
	/// selected printer or the OPS config, carries over between tests.
	/// </summary>
	readonly RunningDirector director;
	/// <summary>
	/// xUnit creates a class instance for each test, so each test gets its own echo server on a
	/// port the system picks.
	/// </summary>
	readonly Server ops = TestServers.StartOpsEcho();
	readonly HttpListener site = new HttpListener();
	readonly string siteUrl = "http://127.0.0.1:" + TestServers.FreePort() + "/";
	/// <summary>
	/// Filled by the listener loop with one "path body" entry for each request received, and
	/// drained by Posted.
	/// </summary>
	readonly BlockingCollection<string> posted = new BlockingCollection<string>();

	public DirectorTests(RunningDirector director)
	{
		this.director = director;
		// Rewritten for each test because each echo server has a new port. Port is the echo
		// server's bound port, and the ' to " swap turns the literal into JSON.
		File.WriteAllText(Path.Combine(director.Folder, "v1.json"), ("{'paymentCommonConfig':{'Port':'" + ops.Ports.First().BoundPort + "','Gateway':'3CxPayment'},'3CxPayment':{'TID':'4','URL':'127.0.0.1:1234','MerchantId':'42'}}").Replace('\'', '"'));
		// cp names the file as Director reads it, whether or not this runner maps backslashes (MONO_IOMAP)
		Process.Start(new ProcessStartInfo("cp", "v1.json \"" + director.V1Settings.Substring(director.Folder.Length + 1) + "\"") { WorkingDirectory = director.Folder, UseShellExecute = false }).WaitForExit();
		// siteUrl ends in "/", as HttpListener prefixes require.
		site.Prefixes.Add(siteUrl);
		site.Start();
		Task.Run(() =>
		{
			while (site.IsListening)
			{
				// GetContext blocks until a request arrives. Once Dispose closes the listener it
				// throws, which ends this task.
				var context = site.GetContext();
				// Records the path together with the raw body, e.g. "/sale <POSRequest>...".
				posted.Add(context.Request.Url.AbsolutePath + " " + new StreamReader(context.Request.InputStream).ReadToEnd());
				// The FreedomPay test expects this fixed reply to appear in Director's answer.
				var answer = Encoding.UTF8.GetBytes("<POSResponse>A</POSResponse>");
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
			}
		});
	}

	/// <summary>
	/// Stops only this test's listener and echo server; the Director fixture keeps running for the
	/// next test.
	/// </summary>
	public void Dispose()
	{
		site.Close();
		ops.KillAsync().Wait();
	}

	/// <summary>
	/// Waits up to 30 s for the next post. Each call consumes one entry, and on timeout it returns
	/// a marker string so the assert reports a mismatch instead of hanging.
	/// </summary>
	string Posted() => posted.TryTake(out var post, 30000) ? post : "nothing posted";

	[Fact]
	public void Diagnostics_AndNoUserHeaderIsRefused()
	{
		// Director's ping message contains the listen address without its trailing slash.
		Assert.Contains("'message':'Director is listening on port " + director.Url.TrimEnd('/') + "'", director.Call("ping"));
		Assert.Contains("'machine_name':'" + Environment.MachineName + "'", director.Call(""));
		Assert.StartsWith("200 {'isSuccessful':true,'message':'1.0.0", director.Call("version"));
		Assert.Contains("'data':{'isInitialized':", director.Call("configuration"));
		Assert.Contains("'isSuccessful':true,'message':'Auth was successful'", director.Call("confirmAuth"));
		// Without the user header the route still answers, but with isSuccessful false.
		Assert.Contains("'isSuccessful':false,'message':'Not authenticated: the DirectorUserHeader header is missing.'", director.Call("confirmAuth", user: null));
	}

	/// <summary>
	/// The echo interceptor fills every string field of the response with "&lt;method&gt;
	/// &lt;request as JSON&gt;", so each reply shows which gRPC method Director called and what it
	/// sent.
	/// </summary>
	[Fact]
	public void OpsV1_RoutesReachTheOldService()
	{
		Assert.Contains("'approvalNumber':'/OPS.GlobalPaymentSolution/MakeSaleRequest {", director.Call("ops/makeSaleRequest", "{'transactionAmount':12.5,'referenceNumber':'1001'}"));
		Assert.Contains("MakeRefundRequest {", director.Call("ops/makeRefundRequest", "{'transactionAmount':3}"));
		Assert.Contains("MakeReversalRequest {", director.Call("ops/makeReversalRequest", "{'transactionAmount':3}"));
		// In C#, \\' is \': the echoed JSON held "referenceNumber": "R-4", Director escaped those
		// quotes as \", and Call turned " into '.
		Assert.Contains("MakeAuthorizationRequest { \\'referenceNumber\\': \\'R-4\\'", director.Call("ops/makeAuthorizationRequest", "{'referenceNumber':'R-4'}"));
		Assert.Contains("'opsInquiryResponse':{'errors':'/OPS.GlobalPaymentSolution/MakeTransactionInquiry { \\'queryParameters\\': \\'TransactionID;7\\'", director.Call("ops/makeTransactionInquiry", "{'queryParameters':'TransactionID;7'}"));
		Assert.Contains("'data':{'padAvailable':", director.Call("ops/pinPadAvailable"));
		Assert.Contains("'data':{'statusMessages':[]}", director.Call("ops/paymentStatus"));
		Assert.Contains("'isSuccessful':true", director.Call("ops/config", "{'3CxPayment':{'TID':'5'}}"));
		// The read shows TID 5 next to the URL written by the constructor, so the earlier post
		// changed only the key it gave.
		Assert.Contains("'3CxPayment':{'TID':'5','URL':'127.0.0.1:1234'", director.Call("ops/config"));
		Assert.Contains("INFO  OPS version: V1", director.Call("ops/logs/director"));
	}

	[Fact]
	public void FreedomPay_PostsXmlToTheGivenUrl()
	{
		// Each request type is posted to freewayUrl with the type appended as the path, as
		// Posted's "/sale ...", "/void ..." entries show.
		foreach (var type in new[] { "sale", "void", "cancel" })
		{
			// Director's answer repeats the site's reply and the request with StoreId masked,
			// while the body actually posted (checked below) carried S1.
			Assert.Contains("A</POSResponse>','request':'<POSRequest><RequestType>" + type + "</RequestType><StoreId>**<",
				director.Call("freedompay/emv/" + type, "{'requestType':'" + type + "','storeId':'S1','terminalId':'T1','amount':9.5,'freewayUrl':'" + siteUrl + "'}"));
			Assert.StartsWith("/" + type + " <POSRequest><RequestType>" + type + "</RequestType><StoreId>S1</StoreId><TerminalId>T1</TerminalId><ChargeAmount>9.5</ChargeAmount>", Posted());
		}
	}

	[Fact]
	public void Printers_ReachTheControl_SpoolerRoutesFail()
	{
		// Setter routes answer 204 with an empty body, and the matching getters read the values
		// back.
		Assert.Equal("204 ", director.Call("printers/selectprinter", "{'printerName':'P1'}"));
		Assert.Equal("200 P1", director.Call("printers/getprintername", "{}"));
		Assert.Equal("200 " + Environment.UserName + " on " + Environment.MachineName, director.Call("printers/getuserandnetworkinformation", "{}"));
		Assert.Equal("204 ", director.Call("printers/setcashdrawer", "{'sPort':'COM1','sOpenChar':'7'}"));
		Assert.Equal("200 Cash drawer on COM1, open character 7", director.Call("printers/getcashdrawerstatusmsg"));
		Assert.Equal("200 Print job added to queue.", director.Call("printers/webprint", "{'printJobName':'J1'}"));
		// The form data is posted to the given URL, arriving as path "/status" with body "job=J1".
		Assert.Equal("204 ", director.Call("printers/sendtourl", "{'url':'" + siteUrl + "status','formData':'job=J1'}"));
		Assert.Equal("/status job=J1", Posted());
		// These two spooler routes answer 500 with an HTML page, which is what the test name means
		// by failing.
		Assert.StartsWith("500 <!DOCTYPE html>", director.Call("printers/checkprintqueue"));
		Assert.StartsWith("500 <!DOCTYPE html>", director.Call("printers/restartprinting", "{}"));
	}

	[Fact]
	public void UnknownOpsVersion_GetsItsErrorAnswer()
	{
		// Only V1 and V2 are accepted; "v3" gets the error answer.
		Assert.Contains("'isSuccessful':false,'message':'Invalid version. Must be V1 or V2.'", director.Call("ops/version", "{'version':'v3'}"));
	}
}

// OpsVersion V2 against the built service (014) on localhost:5201 with the Planet3CXml terminal stand-in, its certificate from a CA given to Director in
// GRPC_DEFAULT_SSL_ROOTS_FILE_PATH.
public class DirectorV2Tests
{
	[Fact]
	public void OpsV2_RoutesReachTheNewService()
	{
		// A temporary folder that holds the service copy and the certificate files; finally
		// deletes it.
		var folder = Path.Combine(Path.GetTempPath(), "director-v2-" + Guid.NewGuid().ToString("N"));
		var service = Path.Combine(folder, "service");
		Directory.CreateDirectory(folder);
		// Built resolves against the test project's framework folder name, so that name is swapped
		// to reach the service's own build output.
		RunningDirector.Copy(RunningDirector.Built("014_NorrotixOnSitePaymentsService").Replace("net48", "net10.0"), service);
		// Creates a self-signed CA, then a key and CSR for CN=localhost, signs the CSR with the CA
		// adding subjectAltName DNS:localhost, and packs the key and certificate into
		// service/tls.pfx with password x. The <(...) process substitution needs bash, and ca.pem
		// is what Director is told to trust.
		Process.Start(new ProcessStartInfo("bash", "-c 'o=\"openssl req -nodes -newkey rsa:2048\"; $o -x509 -keyout ca.key -out ca.pem -subj /CN=CA && $o -keyout k -out csr -subj /CN=localhost"
			+ " && openssl x509 -req -in csr -CA ca.pem -CAkey ca.key -CAcreateserial -out crt -extfile <(echo subjectAltName=DNS:localhost) && openssl pkcs12 -export -out service/tls.pfx -inkey k -in crt -passout pass:x'")
			{ WorkingDirectory = folder, UseShellExecute = false, RedirectStandardError = true }).WaitForExit();
		// Two free ports for the terminal program; the same numbers go on its command line and
		// into the service's PedPort and FeServer settings.
		int pedPort = TestServers.FreePort(), feServerPort = TestServers.FreePort();
		var terminal = Process.Start(new ProcessStartInfo("dotnet", "Planet3CXmlTerminal.dll " + pedPort + " " + feServerPort) { WorkingDirectory = RunningDirector.Built(Path.Combine("stubs", "Planet3CXmlTerminal")).Replace("net48", "net10.0"), UseShellExecute = false });
		// Port 5201 is fixed here, and both the wait loop below and Director's V2 connection rely
		// on it.
		File.WriteAllText(Path.Combine(service, "appsettings.json"), ("{'Host':{'Port':5201},'Common':{'Currency':'USD','PosClientName':'POS','PosClientVersion':'1.0','Locale':'en-US'},"
			+ "'Payment':{'PaymentProvider':'Planet3CXml','TerminalId':'T1','Planet3CXml':{'LocationId':'L1','PedAddress':'127.0.0.1','PedPort':" + pedPort + ",'FeServer':'http://127.0.0.1:" + feServerPort + "/'}}}").Replace('\'', '"'));
		// The Kestrel arguments override configuration so the service serves TLS with the
		// generated pfx.
		var start = new ProcessStartInfo("dotnet", "Norrotix.OnSitePayments.Service.dll --localhost=true --Kestrel:Certificates:Default:Path=tls.pfx --Kestrel:Certificates:Default:Password=x") { WorkingDirectory = service, UseShellExecute = false, RedirectStandardOutput = true };
		start.EnvironmentVariables["DOTNET_ENVIRONMENT"] = "Development";
		var ops = Process.Start(start);
		// Redirected stdout is read asynchronously so the service cannot block on a full pipe.
		ops.BeginOutputReadLine();
		try
		{
			// Retries a TCP connect every 250 ms. The filter stops catching after 60 s or once the
			// service has exited, so the SocketException then fails the test.
			for (var waited = 0; ; waited += 250)
			{
				try { new TcpClient("127.0.0.1", 5201).Close(); break; }
				catch (SocketException) when (waited < 60000 && !ops.HasExited) { Thread.Sleep(250); }
			}
			// The using block disposes Director before finally stops the service and the terminal.
			using (var director = new RunningDirector("V2", Path.Combine(folder, "ca.pem")))
			{
				// Fields shared by all requests; originalReference R-1 is what the reversal below
				// looks up.
				const string payment = "'referenceNumber':'1001','operatorName':'op','customerId':'100','invoice':'I-1','originalReference':'R-1'";
				foreach (var route in new[] { "makeSaleRequest", "makeRefundRequest", "makeAuthorizationRequest" })
					Assert.Contains("'isApproved':true,", director.Call("ops/" + route, "{'transactionAmount':2," + payment + "}"));
				// No sale was recorded under R-1, so the service answers the reversal with an
				// error.
				Assert.Contains("'errors':'No Sale found for R-1'", director.Call("ops/makeReversalRequest", "{'transactionAmount':2," + payment + "}"));
				Assert.Contains("'approvedAmount':2.0,", director.Call("ops/makeTransactionInquiry", "{'ticketNumber':'Q-1'," + payment + "}"));
				// Without transactionAmount, the service's validation message comes back through
				// Director.
				Assert.Contains("TransactionAmount must be greater than zero.", director.Call("ops/makeSaleRequest", "{" + payment + "}"));
				Assert.Contains("'data':{'padAvailable':true", director.Call("ops/pinPadAvailable"));
				Assert.Contains("'data':{'statusMessages':[", director.Call("ops/paymentStatus"));
				Assert.Contains("'common':{'currency':'USD'", director.Call("ops/config"));
				// The config post answers that the service is restarting, and the service rewrites
				// its own appsettings.json file with the new currency, as the next line checks.
				Assert.Contains("'data':{'isRestarting':true}", director.Call("ops/config", "{'common':{'currency':'EUR','posClientName':'POS','posClientVersion':'2','locale':'en-US'}}"));
				Assert.Contains("\"Currency\": \"EUR\"", File.ReadAllText(Path.Combine(service, "appsettings.json")));
			}
		}
		finally
		{
			// Killed only if it is still running; each WaitForExit is capped at 10 s.
			if (!ops.HasExited)
				ops.Kill();
			ops.WaitForExit(10000);
			terminal.Kill();
			terminal.WaitForExit(10000);
			Directory.Delete(folder, true);
		}
	}
}
