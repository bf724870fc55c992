// Plain stand-in for the COM ticket printing control (its interop types) that Director's PrinterModule (005) uses.
// No printer: it keeps what it is told (report URL, selected printer, cash drawer port) and answers from that;
// a print succeeds once a report URL is loaded.
using System;
using System.Runtime.InteropServices;

namespace ShoWareActiveX
{
	[Guid("BF535BD4-74E1-4A30-9761-3406B2F38A2F")]
	public class ShoWarePrinting
	{
		string rpx = "", printer = "", drawerPort = "", drawerOpenChar = "";

		public void rpxURL(ref string url) => rpx = url ?? "";
		public void TicketStatusURL(ref string url) { }
		public void ErrorReporterURL(ref string url) { }
		public void setAutoConfirm(ref short confirm) { }
		public string getPrinterName() => printer;
		public bool selectPrinter(ref string name) { printer = name ?? ""; return true; }
		public void checkVersion() { }
		public string getUserAndNetworkInformation => Environment.UserName + " on " + Environment.MachineName;
		public void setCanvasSize(ref object width, ref object height) { }
		public void SetErrorVerbosity(ref short verbosity) { }
		public void SetDebug(ref short verbosity) { }
		public void buildReportFromString(ref string report) { }
		public void printPreview() { }
		public void moveBack() { }
		public void moveNext() { }
		public void setMMFCashDrawer(ref string port, ref string openChar) { drawerPort = port ?? ""; drawerOpenChar = openChar ?? ""; }
		public string getMMFCashDrawerStatus => drawerPort == "" ? "0" : "1";
		public string getMMFCashDrawerStatusMsg => drawerPort == "" ? "No cash drawer set" : "Cash drawer on " + drawerPort + ", open character " + drawerOpenChar;
		public bool WebPrint(ref string jobName, ref string parameterStr) => rpx != "";
	}
}
