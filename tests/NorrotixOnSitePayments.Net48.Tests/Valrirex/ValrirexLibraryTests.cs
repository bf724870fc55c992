/*
 * Exercises the helper library one test at a time: keyed encryption, INI settings and encrypted
 * passwords, log files, name casing, phone numbers, tag-based record parsers, a length-prefixed
 * middleware socket, date ranges, per-thread instances, a security file check, address
 * verification over a local HTTP server and query strings. File-based tests work in fresh
 * GUID-named temp paths. The logging tests and the address test instead write to locations the
 * library chooses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Valrirex.Library;
using Valrirex.Library.Classes;
using Valrirex.Library.LibPhoneNumbers;
using Valrirex.Library.WindowsService;
using Xunit;

public class ValrirexLibraryTests
{
	/// <summary>
	/// Only builds a path under a new GUID folder and does not create it; the security file test
	/// creates the folder itself.
	/// </summary>
	static string Temp(string name) => Path.Combine(Path.GetTempPath(), "vlx-" + Guid.NewGuid().ToString("N"), name);

	[Fact]
	public void Encryption_RoundTrips_Deterministically()
	{
		string enc = Encryption.EncryptData("1234", "any key");
		Assert.Equal(enc, Encryption.EncryptData("1234", "any key"));
		Assert.Equal("1234", Encryption.DecryptData(enc, "any key"));
		// Decrypting with the wrong key yields an empty string rather than an exception.
		Assert.Equal("", Encryption.DecryptData(enc, "other key"));
	}

	[Fact]
	public void IniFile_ReadsAndWritesKeys()
	{
		var ini = new IniFile(Temp("a.ini"));
		Assert.True(ini.SetString("S", "Port", "52415"));
		ini.SetString("S", "On", "yes");
		Assert.Equal(52415, ini.GetInt("S", "Port"));
		Assert.True(ini.GetLogical("S", "On"));
		Assert.Equal("x", ini.GetString("S", "Missing", "x"));
		Assert.Equal("yes", ini.GetSectionStringDictionary("S")["On"]);
		ini.SetString("S", "Key", "a=b==");
		// A value containing '=' must come back whole, so the reader may split each line only at
		// its first '='.
		Assert.Equal("a=b==", ini.GetSectionStringDictionary("S")["Key"]);
		Assert.Equal("yes", ini.GetValue<string>("S", "On"));
	}

	[Fact]
	public void IniFile_WriteReportsAFileItCannotReplace()
	{
		string path = Temp("w.ini");
		Assert.True(new IniFile(path).Write("[S]"));
		File.Delete(path);
		// A directory now occupies the file's path, and Write must report that by returning false
		// instead of throwing.
		Directory.CreateDirectory(path);
		Assert.False(new IniFile(path).Write("[S]"));
	}

	[Fact]
	public void IniFile_StoresPasswordsEncrypted()
	{
		var ini = new IniFile(Temp("p.ini"));
		ini.SetPassword("S", "Pin", "1234");
		// The stored text carries the "*~*" prefix, while GetPassword returns the plain value.
		Assert.StartsWith("*~*", ini.GetString("S", "Pin"));
		Assert.Equal("1234", ini.GetPassword("S", "Pin"));
	}

	[Fact]
	public void LogFile_WritesLinesAndJoinsBits()
	{
		// The GUID gives a log name unused by earlier runs, and Clear empties it after reading.
		var log = new LogFile("t" + Guid.NewGuid().ToString("N"));
		log.Log("hello", 1);
		log.LogBit("a", 1);
		log.LogBit("b\n", 1);
		string text = log.ReadFile();
		log.Clear();
		Assert.Contains("(1)\thello", text);
		// "a" and "b\n" from LogBit end up on a single line, with the line ending written as
		// Environment.NewLine.
		Assert.Contains("\tab" + Environment.NewLine, text);
	}

	[Fact]
	public void Logging_WritesMainAndAuxLogs()
	{
		Logging.Log("main line", 1);
		LogAux.Log("aux", "aux line", 1);
		Assert.Contains("main line", Logging.GetLog().ReadFile());
		Assert.Contains("aux line", LogAux.GetLog("aux").ReadFile());
		// The instance log's file name ends with the calling thread's managed id.
		Assert.Contains("-" + Thread.CurrentThread.ManagedThreadId + ".txt", new InstanceLogFile("i").GetLog().GetFilename());
	}

	[Fact]
	public void ProperCase_CapitalisesNames()
	{
		Assert.Equal("John McDonald III of the Hill", ProperCase.Proper("JOHN MCDONALD III OF THE HILL"));
		// Mixed-case input is expected back unchanged.
		Assert.Equal("Mixed CASE", ProperCase.Proper("Mixed CASE"));
	}

	[Fact]
	public void PhoneNumbers_FormatAndSplit()
	{
		Assert.True("(650) 253-0000".IsValidPhoneNumber());
		// A ten-digit number with no country code gets +1 here.
		Assert.Equal("+16502530000", "650 253 0000".ToE164());
		Assert.True("+1 650-253-0000".ParseE123(out string cc, out string area, out string phone, out _));
		Assert.Equal("1/650/2530000", cc + "/" + area + "/" + phone);
		Assert.False("12".IsValidPhoneNumber());
	}

	[Fact]
	public void XM2Helpers_DecodesRecordsets()
	{
		var recs = new List<Dictionary<string, string>>();
		// The Fields block maps tag numbers to names, and each R block is a row. Row R2 has no tag
		// 2, so row index 1 has no qty and reads as "".
		Assert.True(XM2Helpers.DecodeXM2Recordset("<Fields><1>name</1><2>qty</2></Fields><R1><1>A</1><2>3</2></R1><R2><1>B</1></R2>", recs));
		Assert.Equal(3, recs[0].GetInt32("qty"));
		Assert.Equal("", recs.GetXM2String(1, "qty"));
		Assert.Equal("B", recs.GetXM2String(1, "name"));
	}

	[Fact]
	public void SqmlHelpers_ParseTags()
	{
		bool found = false;
		// The tag name matches case-insensitively ("name" finds <Name>), the trailing space is
		// trimmed and found is set to true.
		Assert.Equal("abc", SqmlHelpers.ParseSqmlString("<ERR>0</ERR><Name>abc </Name>", "name", ref found));
		Assert.True(found);
		// A tag that is missing returns the given default, 7.
		Assert.Equal(7, SqmlHelpers.GetXMLInt("<ERR>0</ERR>", "n", 7));
	}

	[Fact]
	public void ActvHelpers_ReadCurrentOrOriginalValues()
	{
		string rec = "<CurrentState><qty>2</qty><voided_by>bob</voided_by></CurrentState><Changed><qty>5</qty></Changed>";
		Assert.Equal(2, ActvHelpers.GetInt(rec, "qty"));
		// By default values come from CurrentState; passing true reads them from Changed instead.
		Assert.Equal(5, ActvHelpers.GetInt(rec, "qty", true));
		Assert.True(ActvHelpers.IsChanged(rec, "qty"));
		// A non-empty voided_by counts as voided.
		Assert.True(ActvHelpers.IsVoided(rec, false));
	}

	[Fact]
	public void StringDictionary_ParsesAndWritesXml()
	{
		var d = new StringDictionary("<a>1</a><B>2</B>");
		Assert.Equal("2", d["b"]);
		Assert.Equal("", d["c"]);
		// Lookups ignore case and return "" for a missing key, while ToXml keeps the original key
		// case and order.
		Assert.Equal("<a>1</a><B>2</B>", d.ToXml());
	}

	[Fact]
	public void MiddlewareSocket_RegistersAndTalksWithLengthBytes()
	{
		var server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		// The server thread serves two exchanges, the registration sent by the constructor and
		// then the ping, and answers each with digits followed by the XML. Communicate returns
		// only the XML.
		var t = new Thread(() =>
		{
			using (var c = server.AcceptTcpClient())
				for (int i = 0; i < 2; i++)
				{
					c.GetStream().Read(new byte[256], 0, 256);
					byte[] reply = Encoding.ASCII.GetBytes("37<ERR>0</ERR><STATUSCODE>0</STATUSCODE>");
					c.GetStream().Write(reply, 0, reply.Length);
				}
		});
		t.Start();
		using (var sock = new MiddlewareSocket("127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port, "SP1"))
		{
			Assert.True(sock.Connected);
			Assert.Equal("<ERR>0</ERR><STATUSCODE>0</STATUSCODE>", sock.Communicate("ping"));
		}
		t.Join();
		server.Stop();
	}

	[Fact]
	public void DateRange_IsHalfOpen()
	{
		var r = new DateRange(new DateTime(2024, 1, 1), new DateTime(2024, 1, 2));
		Assert.True(r.Inside(new DateTime(2024, 1, 1)));
		// The range includes its start and excludes its end.
		Assert.False(r.Inside(new DateTime(2024, 1, 2)));
	}

	[Fact]
	public void ThreadSafe_GivesEachThreadItsOwnInstance()
	{
		var ts = new ThreadSafe<List<int>>();
		List<int> other = null;
		var t = new Thread(() => other = ts.Get());
		t.Start();
		t.Join();
		Assert.Same(ts.Get(), ts.Get());
		// Repeated Get calls on one thread return the same instance, and another thread gets a
		// different one.
		Assert.NotSame(other, ts.Get());
	}

	[Fact]
	public void RunExeHelpers_ChecksSecurityFile()
	{
		string dir = Path.GetDirectoryName(Temp("x"));
		Directory.CreateDirectory(dir);
		// Without MORK.BIN the check fails; after writing the bytes BitConverter gives for the
		// int, it passes.
		Assert.False(RunExeHelpers.CheckSecurityFile(5, dir));
		File.WriteAllBytes(Path.Combine(dir, "MORK.BIN"), BitConverter.GetBytes(567));
		Assert.True(RunExeHelpers.CheckSecurityFile(5, dir));
	}

	[Fact]
	public void Cass_VerifiesAddressThroughMiniHttpServer()
	{
		int port = TestServers.FreePort();
		// The CASS server setting goes into LocalIni, outside the temp folders, so VerifyAddress
		// calls the local server started next.
		new LocalIni().SetString("CASS", "Server", "http://127.0.0.1:" + port + "/");
		var web = new MiniHTTPServer(r => "<Response><TransmissionResults></TransmissionResults><Records><ResponseRecord><Results>AS01</Results><AddressLine1>1 MAIN ST</AddressLine1></ResponseRecord></Records></Response>", "http://127.0.0.1:" + port + "/");
		web.Run();
		string a1 = "1 main", a2 = "", city = "", state = "", zip = "", country = "US";
		string result = Cass.VerifyAddress(ref a1, ref a2, ref city, ref state, ref zip, ref country);
		web.Stop();
		// An empty result means no error, and a1 is replaced by the address line from the reply.
		Assert.Equal("", result);
		Assert.Equal("1 MAIN ST", a1);
	}

	[Fact]
	public void WebHelpers_ParseQueryStrings()
	{
		Assert.Equal("2", WebHelpers.GetNVC("/status?a=1&b=2")["b"]);
		Assert.Contains("content=\"4;URL='/'\"", WebHelpers.QuickPage("Saved"));
	}
}
