/*
 * A shared xUnit fixture starts the echo gRPC service, builds the client's window on a scheduler
 * that runs only the first task queued to it, and holds a loopback socket that plays the till
 * client's listening socket. Every socket test goes through Send, which queues one accept on that
 * socket with the Listener's callback, connects, writes a length-prefixed JSON request and reads
 * until a whole length-prefixed reply has come back. The config tests register a temporary service
 * key whose ImagePath points into a temp folder, load the form, write its config back to the file
 * and read it again through the client's own config classes. The fixture and some tests set static
 * Program fields, and only some tests put back what they change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using Microsoft.Extensions.Configuration;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using norrotix.OnsitePaymentClient;
using norrotix.OnsitePaymentCommon;
using Serilog;
using Valrirex.Library;
using Xunit;

// The till client (001) as the till drives it: framed JSON on the Listener's socket, answered by
// MessageDispatcher's Glue methods against an in-test OPS service that answers every call with the
// call's name and request; and the settings screens' save logic. The windows are built, never shown.
public class TillClientFixture : IDisposable
{
	/// <summary>
	/// The echo server; its first bound port is what each socket request names as serverPort.
	/// </summary>
	public readonly Server Service;
	public readonly int ServicePort;
	/// <summary>
	/// This socket only listens and never connects; each Send hands one incoming connection on it
	/// to the Listener.
	/// </summary>
	public readonly Socket Till;
	internal readonly Listener Listener;
	/// <summary>
	/// Typed dynamic because the window type is only found by name through reflection.
	/// </summary>
	public readonly dynamic Window;

	// Runs the window's constructor but not the endless listening loop it starts (a loop the test
	// domain could not unload); the test accepts the till's connections for the Listener itself.
	class FirstTaskOnly : TaskScheduler
	{
		int queued;
		/// <summary>
		/// The first task queued to this scheduler runs at once on the queuing thread; every later
		/// task is dropped and never runs.
		/// </summary>
		protected override void QueueTask(Task task) { if (queued++ == 0) TryExecuteTask(task); }
		/// <summary>
		/// Returning false keeps a dropped task from being run inline by something that waits on
		/// it.
		/// </summary>
		protected override bool TryExecuteTaskInline(Task task, bool wasPreviouslyQueued) => false;
		protected override IEnumerable<Task> GetScheduledTasks() => Enumerable.Empty<Task>();
	}

	public TillClientFixture()
	{
		Service = TestServers.StartOpsEcho();
		ServicePort = Service.Ports.First().BoundPort;

		Program.logger = new LoggerConfiguration().CreateLogger();
		Program.Configuration = new ConfigurationBuilder().Build();
		Program.keepHidden = true;
		Type window = typeof(Program).Assembly.GetType("norrotix.OnsitePaymentClient.DisplayWindow");
		// Result is ready at once because QueueTask has already run the constructor synchronously
		// on this thread.
		Window = Task.Factory.StartNew(() => Activator.CreateInstance(window), CancellationToken.None, TaskCreationOptions.None, new FirstTaskOnly()).Result;
		// The browser field is filled with a new instance of its declared type, built through a
		// one-string constructor, so the tests can read back its Html.
		Window.chromeBrowser = (dynamic)Activator.CreateInstance(Window.GetType().GetField("chromeBrowser").FieldType, "");
		// The static displayWindow field is set to this window, and the DisplayStatus test reads
		// the HTML back from this same window.
		typeof(Program).GetField("displayWindow").SetValue(null, Window);

		// Wired as DisplayWindow.OnConnect wires its own listener.
		Listener = new Listener();
		// Each accepted connection's dispatcher handles every message that arrives on that
		// connection.
		Listener.OnConnect += (listener, dispatcher) => listener.OnMessageReceived += dispatcher.Run;
		Till = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		// Port 0 lets the system pick a free loopback port; Send reads the chosen port back from
		// LocalEndPoint.
		Till.Bind(new IPEndPoint(IPAddress.Loopback, 0));
		Till.Listen(2);
	}

	// The client shuts each call's channel; any still open must be shut for the test domain to unload.
	public void Dispose()
	{
		// The till socket is closed before the service and the gRPC channels are shut down.
		Till.Close();
		Service.ShutdownAsync().Wait();
		GrpcEnvironment.ShutdownChannelsAsync().Wait();
	}
}

/// <summary>
/// One fixture instance is shared by all tests in this collection, and xUnit does not run those
/// tests in parallel, so the static Program fields they touch are never changed by two tests at
/// once.
/// </summary>
[CollectionDefinition("Client")]
public class ClientCollection : ICollectionFixture<TillClientFixture> { }

[Collection("Client")]
public class TillClientTests
{
	readonly TillClientFixture fixture;

	public TillClientTests(TillClientFixture fixture) => this.fixture = fixture;

	/// <summary>Sends one request framed as the till does and returns the reply without its length.</summary>
	string Send(string json)
	{
		// The accept is queued before the connect so that the Listener's AcceptCallback receives
		// exactly this connection.
		fixture.Till.BeginAccept(fixture.Listener.AcceptCallback, fixture.Till);
		// A 30-second receive timeout makes Read throw instead of hanging when no reply comes.
		using (var client = new TcpClient("127.0.0.1", ((IPEndPoint)fixture.Till.LocalEndPoint).Port) { ReceiveTimeout = 30000 })
		{
			var stream = client.GetStream();
			// The frame is the JSON's character count in decimal followed directly by the JSON, so
			// {} goes out as 2{}; ASCII encoding keeps characters and bytes equal in number.
			byte[] bytes = Encoding.ASCII.GetBytes(json.Length + json);
			stream.Write(bytes, 0, bytes.Length);
			var reply = new StringBuilder();
			var buffer = new byte[65536];
			while (true)
			{
				string text = reply.ToString();
				int digits = text.TakeWhile(char.IsDigit).Count();
				// The reply is complete once its leading digits are followed by at least that many
				// characters. The digits must not be the whole text, because more digits may still
				// arrive, except for a bare 0, which is an empty reply. For example, 12 followed
				// by twelve characters is complete, while 1 on its own is not.
				if (digits > 0 && (digits < text.Length || text == "0") && text.Length >= digits + int.Parse(text.Substring(0, digits)))
					return text.Substring(digits);
				int read = stream.Read(buffer, 0, buffer.Length);
				// Read returns 0 once the other end closes, which fails the test instead of
				// looping forever.
				Assert.True(read > 0, "connection closed before the reply");
				reply.Append(Encoding.ASCII.GetString(buffer, 0, read));
			}
		}
	}

	[Theory]
	[InlineData("SaleRequest", "'transactionAmount':12.5,'referenceNumber':'R-1'", "MakeSaleRequest|R-1")]
	[InlineData("RefundRequest", "'transactionAmount':3,'referenceNumber':'R-2','gpRefundPaymentRequest':{'paymentReference':'P-2'}", "MakeRefundRequest|P-2")]
	[InlineData("AuthorizationRequest", "'capture':true,'bankAuthCode':'A-3','items':[{'productCode':'C-3','quantity':2}]", "MakeAuthorizationRequest|A-3|C-3")]
	[InlineData("VoidRequest", "'transactionId':'T-4'", "MakeVoidRequest|T-4")]
	[InlineData("ReversalRequest", "'transactionId':'T-5','timeStamp':'S-5'", "MakeReversalRequest|S-5")]
	[InlineData("TransactionInquiry", "'queryParameters':'Q-6'", "MakeTransactionInquiry|Q-6")]
	[InlineData("TokenRequest", "'referenceNumber':'R-7'", "MakeTokenRequest|R-7")]
	[InlineData("TokenDeleteRequest", "'paymentAccountId':'PA-8'", "MakeTokenDeleteRequest|PA-8")]
	[InlineData("AbortRequest", "'pinPadId':9", "MakeAbortRequest")]
	[InlineData("PingRequest", "", "MakePingRequest")]
	[InlineData("CardReadRequest", "'ticketNumber':'TK-10'", "MakeCardReadRequest|TK-10")]
	[InlineData("CreateRegisterSVCRequest", "'transactionAmount':25", "MakeCreateRegisterSVCRequest")]
	[InlineData("ActivateSVC", "'cardNumber':'CN-11','pin':'1'", "MakeActivateSVCRequest|CN-11")]
	[InlineData("PreAuthSVC", "'cardNumber':'CN-12'", "MakeSVCPreAuthorizationRequest|CN-12")]
	[InlineData("CaptureSVC", "'paymentReference':'P-13'", "MakeSVCCaptureRequest|P-13")]
	[InlineData("SaleSVC", "'orderId':'O-14'", "MakeSVCSaleRequest|O-14")]
	[InlineData("ReversalSVC", "'paymentReference':'P-15'", "MakeSVCReversalRequest|P-15")]
	[InlineData("BalanceInquirySVC", "'cardNumber':'CN-16'", "MakeSVCBalanceInquiryRequest|CN-16")]
	[InlineData("ReloadSVC", "'cardNumber':'CN-17'", "MakeSVCReloadRequest|CN-17")]
	[InlineData("CancelSVC", "'paymentReference':'P-18'", "MakeCancelSVCRequest|P-18")]
	[InlineData("CashBackSVC", "'cardNumber':'CN-19'", "MakeSVCCashBackRequest|CN-19")]
	[InlineData("PATOpenCheckRequest", "'posId':'POS-20','items':[{'productName':'N-20'}]", "MakePATOpenCheckRequest|N-20")]
	[InlineData("PATCloseCheckRequest", "'posId':'POS-21'", "MakePATCloseCheckRequest|POS-21")]
	[InlineData("PATAddPaymentRequest", "'paymentIdKey':'K-22'", "MakePATAddPaymentRequest|K-22")]
	[InlineData("PATGetEscrowedPaymentsRequest", "'posId':'POS-23'", "MakePATGetEscrowedPaymentsRequest|POS-23")]
	[InlineData("PATAcknowledgeEscrowedPaymentsRequest", "'paymentIdKeys':'K-24'", "MakePATAcknowledgeEscrowedPaymentsRequest|K-24")]
	[InlineData("PATGetPaymentsRequest", "'posId':'POS-25','includeAcked':true", "MakePATGetPaymentsRequest|POS-25")]
	[InlineData("StoreToGPSRequest", "'RequestFileLocation':'F-26'", "MakeStoreToGPSRequest|F-26")]
	[InlineData("GlobalPaymentStoreExternalTransaction", "'PaymentTime':'2024-05-01T10:00:00','PaymentIndex':'2','MaskedPan':'M-27'", "MakeGlobalPaymentStoreExternalTransaction|M-27")]
	[InlineData("OfflineGlobalRefundRequest", "", "MakeOfflineGlobalRefundRequest")]
	[InlineData("OfflineTransactionCountRequest", "", "MakeOfflineTransactionCountRequest")]
	[InlineData("OPSProvisionalApprovalPollingRequest", "", "MakeOPSProvisionalApprovalPollingRequest")]
	[InlineData("GPSConnectivityCheckRequest", "", "MakeGPSConnectivityCheckRequest")]
	[InlineData("GlobalPaymentTokenRequest", "", "MakeGlobalPaymentTokenRequest")]
	[InlineData("CreateOPSAppSettingsFileRequest", "'Gateway':'triPOS','TID':'TID-28'", "MakeCreateOPSAppSettingsFile|TID-28")]
	[InlineData("WindcaveReceiptRequest", "'referenceNumber':'R-29'", "MakeWindcaveReceiptRequest|R-29")]
	[InlineData("WindcaveButtonRequest", "'buttonName':'B1'", "\"ReturnValue\":\"success\"")]
	[InlineData("DeleteStoredTransaction", "'requestIDToDelete':'D-30','isFinalResponse':true", "MakeDeleteStoredTransactionRequest|D-30")]
	[InlineData("DeleteStoredTransaction", "'requestIDToDelete':'D-31'", "MakeDeleteStoredTransactionRequest|D-31")]
	[InlineData("RegisterSales", "'sSalesVersion':'5.1','sInternalVersion':'','isFinalResponse':false", "{\"ReturnValue\":\"\"}")]
	[InlineData("NoSuchFunction", "", "Unknown function in PaymentClient : NoSuchFunction")]
	public void SocketFunction_CallsTheServiceAndAnswers(string func, string fields, string expected)
	{
		// Newtonsoft parses the single-quoted test JSON and writes it out again in standard
		// double-quoted form; serverPort is sent as a string.
		string request = JObject.Parse("{'func':'" + func + "','serverAddress':'127.0.0.1','serverPort':'" + fixture.ServicePort + "'," + fields + "}").ToString(Formatting.None);

		string reply = Send(request);

		// Each part separated by | must appear somewhere in the reply; for example,
		// MakeSaleRequest|R-1 checks both that the service method was called and that the
		// reference number was passed through.
		foreach (string part in expected.Split('|'))
			Assert.Contains(part, reply);
		// This text would show that the call never reached the service.
		Assert.DoesNotContain("Unable to connect", reply);
	}

	[Fact]
	public void DisplayStatusAndSale_ShowInTheWindow()
	{
		Assert.Equal("{\"ReturnValue\":\"success\"}", Send("{\"func\":\"DisplayStatus\",\"sHtml\":\"<Response>Card in</Response>\",\"isFinalResponse\":false}"));
		// The HTML sent with DisplayStatus must show up in the window's browser.
		Assert.Contains("<Response>Card in</Response>", (string)fixture.Window.chromeBrowser.Html);

		Send("{\"func\":\"SaleRequest\",\"serverAddress\":\"127.0.0.1\",\"serverPort\":\"" + fixture.ServicePort + "\",\"referenceNumber\":\"R-31\"}");
		// After a sale, the window shows the echo service's answer, which includes the full gRPC
		// method name.
		Assert.Contains("Return Value: /OPS.GlobalPaymentSolution/MakeSaleRequest", (string)fixture.Window.chromeBrowser.Html);
	}

	[Fact]
	public void ServiceDown_AnswersTheConnectionError()
	{
		// Port 1 is used where the test expects no service to be listening.
		string reply = Send("{\"func\":\"PingRequest\",\"serverAddress\":\"127.0.0.1\",\"serverPort\":\"1\"}");

		Assert.Contains("Unable to connect to OnsitePaymentService", reply);
	}

	/// <summary>Registers a service (Mono's registry) whose folder holds the given appsettings.json.</summary>
	static string InstallService(string name, string appSettings)
	{
		// Each call gets its own temp folder, named with a new GUID.
		string folder = Path.Combine(Path.GetTempPath(), "opc-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "appsettings.json"), JObject.Parse(appSettings).ToString());
		// svc.exe is never created; only the folder in ImagePath holds anything, namely
		// appsettings.json.
		Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\services\" + name).SetValue("ImagePath", "\"" + Path.Combine(folder, "svc.exe") + "\"");
		return folder;
	}

	[Fact]
	public void ServiceConfigForm_SavesWhatItLoaded_WithTheSecretEncrypted()
	{
		string name = "test.OnSitePaymentService";
		InstallService(name, "{'paymentCommonConfig':{'Gateway':'triPOS','Port':5060},'globalPaymentService':{'clientSecret':'s3cret'},"
			+ "'3CxPayment':{'TID':'T1','Channel':'ComPort'},'triPos':{'LaneId':7,'xmlXsds':{'cert':{'Transaction':'ct'}}},'Windcave':{'MaxStatusThreadSeconds':30}}");
		try
		{
			dynamic form = Activator.CreateInstance(typeof(Program).Assembly.GetType("norrotix.OnsitePaymentClient.ServiceConfigForm"), name);
			form.UpdateServiceConfig();
			PaymentServiceConfig saved = form.serviceConfig.paymentServiceConfig;
			// The section appears in the file as 3CxPayment but on the object as threeCxPayment,
			// so the name is put back to 3CxPayment before writing, letting ServiceConfig read the
			// section again.
			File.WriteAllText(form.serviceConfig.appConfig, JsonConvert.SerializeObject(saved).Replace("threeCxPayment", "3CxPayment"));

			PaymentServiceConfig read = new ServiceConfig(name).paymentServiceConfig;
			// The saved secret carries a three-character prefix, which is stripped before
			// decrypting with the client's key.
			Assert.Equal("s3cret", Encryption.DecryptData(read.globalPaymentService.clientSecret.Substring(3), Constants.VALRIREX_ENC_KEY));
			// The tuple compares every reread setting in one assertion.
			Assert.Equal(("triPOS", 5060, "T1", "ComPort", 7, "ct", 30), (read.paymentCommonConfig.Gateway, read.paymentCommonConfig.Port,
				read.threeCxPayment.TID, read.threeCxPayment.Channel, read.triPos.LaneId, read.triPos.xmlXsds.cert.Transaction, read.windcave.MaxStatusThreadSeconds));
		}
		finally
		{
			// The service key is removed even when an assertion fails.
			Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\services\" + name);
		}
	}

	[Fact]
	public void AdyenConfigForm_EncryptsThePassphrase()
	{
		string name = Program.ADYEN_SERVICENAME;
		// The static service name is swapped to a test name so the registry key and file stay
		// apart from any real service; the finally block puts the old name back.
		Program.ADYEN_SERVICENAME = "test.AdyenWebhookService";
		InstallService(Program.ADYEN_SERVICENAME, "{'EncyptionKeyPassphrase':'pass','MonitorPort':4000,'EncyptionKeyVersion':2}");
		try
		{
			dynamic form = Activator.CreateInstance(typeof(Program).Assembly.GetType("norrotix.OnsitePaymentClient.AdyenConfigForm"));
			form.UpdateServiceConfig();
			// adyenConfig is private, and dynamic binding cannot reach private members, so
			// reflection reads it.
			var config = (AdyenConfig)((object)form).GetType().GetField("adyenConfig", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			File.WriteAllText(config.appConfig, JsonConvert.SerializeObject(config.adyenServiceConfig));

			AdyenServiceConfig read = new AdyenConfig(Program.ADYEN_SERVICENAME).adyenServiceConfig;
			// The stored passphrase starts with *~*, while the reread config below gives back
			// pass, so the file holds the passphrase in encrypted form and reading decrypts it.
			Assert.StartsWith("*~*", (string)JObject.Parse(File.ReadAllText(config.appConfig))["EncyptionKeyPassphrase"]);
			// The cast to ushort gives both tuples the same type; without it, Assert.Equal would
			// compare tuples of different types and fail.
			Assert.Equal(("pass", (ushort)4000, 2), (read.EncyptionKeyPassphrase, read.MonitorPort, read.EncyptionKeyVersion));
		}
		finally
		{
			Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\services\" + Program.ADYEN_SERVICENAME);
			Program.ADYEN_SERVICENAME = name;
		}
	}

	[Fact]
	public void ClientConfig_SavesThePrefs_AndBacksUpTheOldFile()
	{
		// The prefs file is named from programDataFolder and exeName, so both point at a fresh
		// temp folder first.
		Program.programDataFolder = Path.Combine(Path.GetTempPath(), "opc-" + Guid.NewGuid().ToString("N"));
		Program.exeName = "till.exe";
		Directory.CreateDirectory(Program.programDataFolder);
		string prefsFile = Path.Combine(Program.programDataFolder, "till.exe.json");
		File.WriteAllText(prefsFile, "{\"Prefs\":{\"listeningPort\":\"52415\"},\"Other\":1}");
		Program.Configuration = new ConfigurationBuilder().AddJsonFile(prefsFile).Build();

		dynamic form = Activator.CreateInstance(typeof(Program).Assembly.GetType("norrotix.OnsitePaymentClient.ClientConfig"));
		// KeepDisplayUp is not in the original file, so Save has to add it.
		form.prefs["KeepDisplayUp"].Text = "true";
		form.Save();

		JObject saved = JObject.Parse(File.ReadAllText(prefsFile));
		// The existing listeningPort and the top-level Other value must survive the save alongside
		// the new preference.
		Assert.Equal(("52415", "true", 1), ((string)saved["Prefs"]["listeningPort"], (string)saved["Prefs"]["KeepDisplayUp"], (int)saved["Other"]));
		// The previous file is backed up as the exe name with a .000 extension.
		Assert.True(File.Exists(Path.Combine(Program.programDataFolder, "till.exe.000")));
		// Configuration is reset to an empty one; programDataFolder and exeName keep the test's
		// values.
		Program.Configuration = new ConfigurationBuilder().Build();
	}
}
