/*
 * Exposes an authenticated local HTTP API under /printers that drives one shared COM printing
 * control and reads Windows print-queue state. Every request first passes through a Before hook
 * that lazily creates the control through GetBocaPrinter and sets a 204 response, which most
 * routes hand back as their result. Calls into the control run in Task.Run with a 30 or 3 second
 * wait, so a hung control cannot block a request forever; a timed-out call is not cancelled and
 * keeps running in the background. Static PrinterState caches which URLs and which printer are
 * already loaded, so repeated requests skip the control. Jobs from /webprint go to
 * DirectorPrintQueue, whose background thread prints them one at a time.
 */
using Nancy;
using Nancy.ModelBinding;
using Nancy.Responses;
using Nancy.Responses.Negotiation;
using Nancy.Security;
using ShoWareActiveX;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Printing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace Director.Modules
{
	public class PrinterModule : NancyModule
	{
		/// <summary>
		/// Static so that one control instance is shared by every module instance and by the print
		/// queue thread; it stays null until GetBocaPrinter succeeds in creating it.
		/// </summary>
		public static ShoWarePrinting Printing { get; set; }

		/// <summary>
		/// Static initializer, so the queue and its consumer thread are created once per process,
		/// the first time this class is used.
		/// </summary>
		private static DirectorPrintQueue queue = new DirectorPrintQueue();
		/// <summary>
		/// Looked up by name for each module instance; it is null if no form named MainForm is open
		/// at that moment.
		/// </summary>
		private MainForm form = (MainForm)System.Windows.Forms.Application.OpenForms["MainForm"];
		/// <summary>
		/// Guards creation of Printing, so concurrent first requests build only one control.
		/// </summary>
		private static readonly object _printingLock = new object();
		/// <summary>
		/// Static cache shared by all requests; reads and writes to it are not locked.
		/// </summary>
		private static readonly PrinterState _state = new PrinterState();

        /// <summary>
        /// Records what has already been pushed into the control, so routes can skip repeated
        /// calls. The LastLogged fields only suppress repeated log lines.
        /// </summary>
        private class PrinterState
        {
            public bool RpxLoaded;
            public bool StatusLoaded;
            public bool PrinterLoaded;
            public bool IgnorePrinterState;
            public string RpxUrl = "";
            /// <summary>
            /// Starts at process start time, so an rpxUpdate query value later than that forces a
            /// reload even when the URL is unchanged.
            /// </summary>
            public DateTime RpxUpdate = DateTime.Now;
            public string StatusUrl = "";
            public string ActivePrinter = "";
            public string LastLoggedPrinterName;
            public string LastLoggedStatus;
        }

		public PrinterModule() : base("/printers")
		{
			this.RequiresAuthentication();

			// Runs before every route. It binds PrintParams from each request and ensures the
			// control exists, using the printerName of the first request that creates it.
			// Returning null lets the route run; routes that return Context.Response send this 204
			// No Content.
			Before += ctx =>
			{
				var par = this.Bind<PrintParams>();
				Printing = GetBocaPrinter(par.printerName);
				ctx.Response = new Nancy.Response() { StatusCode = Nancy.HttpStatusCode.NoContent };
				return null;
			};

			Get["/"] = parameters =>
			{
				Logger.Debug("Getting printer list.");
				return Response.AsJson(GetPrinterList());
			};

			// Only queues the job and answers at once; the actual print happens later on the queue
			// thread, so this reply does not report print success.
			Post["/webprint"] = parameters =>
			{
				Logger.Info("Incoming print command...");
				var par = this.Bind<PrintParams>();
				queue.Enqueue(par);
				Logger.Info("... Print command:");
				return "Print job added to queue.";
			};

			Post["/rpxurl"] = parameters =>
			{
				var p = this.Bind<PrintParams>();
				DateTime CurrentUpdate;
				// If rpxUpdate is missing or unparsable, CurrentUpdate stays DateTime.MinValue, so
				// the timestamp test below is false and only the loaded flag and URL decide.
				DateTime.TryParse(Request.Query.rpxUpdate, out CurrentUpdate);
				
				// Reloads when nothing is loaded, the URL changed, or the caller's timestamp is
				// newer. Example: RpxUpdate 10:00 and rpxUpdate=10:05 reloads; after success
				// RpxUpdate becomes now, so a repeat of 10:05 is skipped.
				if (!_state.RpxLoaded || _state.RpxUrl != p.url || _state.RpxUpdate < CurrentUpdate)
				{
					Logger.Info("rpxurl: " + p.url);
					Logger.Info("CurrentUpdate: " + CurrentUpdate);
					Logger.Info("LastUpdate: " + _state.RpxUpdate);


					try
					{
						// The URL is copied into a local so the ref call cannot change p.url. A
						// faulted task makes Wait throw, which, like the timeout throw below,
						// sends control to the retry branch.
						bool completed = Task.Run(() => { string url = p.url; Printing.rpxURL(ref url); }).Wait(TimeSpan.FromSeconds(30));
						if (completed)
						{
							_state.RpxLoaded = true;
							_state.RpxUrl = p.url;
							_state.RpxUpdate = DateTime.Now;
							Logger.Info("RPX URL Updated");
						}
						else
						{
							_state.RpxLoaded = false;
							Logger.Error("RPX Load FAIL!");
							throw new Exception("ActiveX RPX Request Fail Timeout!");
						}
					}
					catch (Exception e)
					{
						Logger.Error("Error while setting RPX URL. : " + e.Message);

						try
						{
							// One retry after a one second pause. If it also times out, the URL
							// and time are recorded but RpxLoaded stays false, so the next request
							// tries again.
							Thread.Sleep(1000);
							Logger.Info("Attempting to retry RPX load.");
							bool completed = Task.Run(() => { string url = p.url; Printing.rpxURL(ref url); }).Wait(TimeSpan.FromSeconds(30));
							if (completed)
							{
								_state.RpxLoaded = true;
								_state.RpxUrl = p.url;
								_state.RpxUpdate = DateTime.Now;
							}
							else
							{
								_state.RpxLoaded = false;
								_state.RpxUrl = p.url;
								_state.RpxUpdate = DateTime.Now;
								Logger.Error("RPX Load FAIL!");
								throw new Exception("ActiveX RPX Request Fail Timeout!");
							}
						}
						catch (Exception ex)
						{
							// A retry failure is only logged; the caller still gets the 204
							// response.
							Logger.Error("RPX Load retry failed. : " + ex.Message);
						}

					}
				}
				else
				{
					Logger.Debug("RPX Already loaded, skipping.");
				}
				return Context.Response;

			};

			Post["/ticketstatusurl"] = parameters =>
			{
				var p = this.Bind<PrintParams>();
                
				// Unlike /rpxurl there is no timestamp check; only the loaded flag and the URL
				// decide whether to call the control.
				if (!_state.StatusLoaded || _state.StatusUrl != p.url) {
					Logger.Info("ticketstatusurl: " + p.url);

					try
					{
						// p.url is passed by ref directly, so the value cached in StatusUrl is
						// whatever p.url holds after the control returns.
						bool completed = Task.Run(() => Printing.TicketStatusURL(ref p.url)).Wait(TimeSpan.FromSeconds(30));
						if (completed)
						{
							_state.StatusLoaded = true;
							_state.StatusUrl = p.url;
							Logger.Info("ticketstatusurl loaded OK: " + p.url);
						}
						else
						{
							_state.StatusLoaded = false;
							Logger.Error("Ticket Status URL FAIL!");
							throw new Exception("ActiveX Status URL Request Fail Timeout!");
						}
					}
					catch (Exception e)
					{
						Logger.Error("Error with Printing.TicketStatusURL update: " + e.Message);
						try
						{
							// Same single one second retry as for the RPX URL; a second failure is
							// logged and the 204 is still returned.
							Thread.Sleep(1000);
							Logger.Info("Attempting to retry Status load.");
							bool completed = Task.Run(() => Printing.TicketStatusURL(ref p.url)).Wait(TimeSpan.FromSeconds(30));
							if (completed)
							{
								_state.StatusLoaded = true;
								_state.StatusUrl = p.url;
								Logger.Info("ticketstatusurl: " + p.url);
							}
							else
							{
								_state.StatusLoaded = false;
								Logger.Error("Ticket Status URL FAIL!");
								throw new Exception("ActiveX Status URL Request Fail Timeout!");
							}
						}
						catch (Exception ex)
						{
							Logger.Error("Ticket Status Load retry failed. : " + ex.Message);
						}
					}
				}

				return Context.Response;
			};

			Post["/errorreporterurl"] = parameters =>
			{
				var p = this.Bind<PrintParams>();
				// Not cached: every request calls the control, and a timeout is only logged.
				bool completed = Task.Run(() => Printing.ErrorReporterURL(ref p.url)).Wait(TimeSpan.FromSeconds(30));
				if (completed)
				{
					Logger.Info("errorreporterurl: " + p.url);
				}
				else
				{
					Logger.Error("Error Report URL FAIL!");
				}
				return Context.Response;
			};
			Post["/setautoconfirm"] = parameters =>
			{
				var p = this.Bind<PrintParams>();
				// p.confirm is passed by ref, so the logged value is the one left after the call.
				bool completed = Task.Run(() => Printing.setAutoConfirm(ref p.confirm)).Wait(TimeSpan.FromSeconds(30));
				if (completed)
				{
					Logger.Info("setautoconfirm: " + p.confirm);
				}
				else
				{
					Logger.Error("Set Auto Confirm FAIL!");
				}
				return Context.Response;
			};
			Post["/getprinterlist"] = parameters =>
			{
				//Return list of printers installed on host system.
				return GetPrinterListAsCsv();
			};

			Get["/getprinterlistwithactiveprinter"] = parameters =>
			{
				//Return list of printers installed on host system, also denote which printer is active in the ActiveX app.
				Logger.Debug("getprinterlistwithactiveprinter");
				string printerList = GetPrinterListAsCsv();
				if (_state.PrinterLoaded)
				{
					// The first CSV field is the active printer, or None when nothing is loaded.
					// Example: active P1 with P1 and P2 installed gives "P1,P1,P2".
					return _state.ActivePrinter + "," + printerList;
				}
				return "None," + printerList; ;
			};

			Post["/getprintername"] = parameters =>
			{
				string name = "";
				// When a printer is loaded the cached name is returned without calling the
				// control; it is logged only when it differs from the last logged name.
				if (_state.PrinterLoaded) 
				{
					if(_state.ActivePrinter != _state.LastLoggedPrinterName) {
						Logger.Info("getprintername (cached): " + _state.ActivePrinter);
						_state.LastLoggedPrinterName = _state.ActivePrinter;
					}
					return _state.ActivePrinter;
				}
				
				Logger.Info("Printer not loaded.");
				// Only a 3 second wait here, since this route is polled. An empty name from the
				// control counts as no printer loaded.
				bool completed = Task.Run(() => name = Printing.getPrinterName()).Wait(TimeSpan.FromSeconds(3));
				if (completed)
				{
					_state.ActivePrinter = name;
					if (name != "") 
					{ 
						_state.PrinterLoaded = true;
					}
					else
					{
						_state.PrinterLoaded = false;
					}

					Logger.Info("getprintername: " + name);
				}
				else
				{
					// On timeout the printer is treated as not loaded, so the next call asks the
					// control again.
					_state.PrinterLoaded = false;
					name = "";
					Logger.Error("Get Printer Name FAIL: " + name);
					
				}
				return name;
			};
			Get["/getignoreprinterstate"] = parameters =>
			{
				Logger.Debug("getignoreprinterstate: " + _state.IgnorePrinterState);
				return  _state.IgnorePrinterState.ToString();
			};
			Post["/setignoreprinterstate"] = parameters =>
			{
								
				// Read from the query string, not the bound body. Boolean.TryParse accepts true or
				// false in any case; any other value leaves the flag unchanged.
				var p = Request.Query.ignore;
				Boolean a;

				if (Boolean.TryParse(p, out a))
				{
					_state.IgnorePrinterState = a;
					Logger.Info("setignoreprinterstate: " + _state.IgnorePrinterState);
				}
				else
				{
					Logger.Error("setignoreprinterstate: Invalid value provided");
				}

					
				return Context.Response;
			};
			Post["/selectprinter"] = parameters =>
			{
				var p = this.Bind<PrintParams>();
				
				// Skips the control when the same printer is already selected and loaded.
				if(!_state.PrinterLoaded || _state.ActivePrinter != p.printerName) {
				
					// The name is copied into a local, so the ref call cannot alter p.printerName,
					// which is what gets cached as ActivePrinter.
					bool completed = Task.Run(() => { string printerName = p.printerName; return Printing.selectPrinter(ref printerName); }).Wait(TimeSpan.FromSeconds(30));
					if (completed)
					{
						_state.ActivePrinter = p.printerName;
						_state.PrinterLoaded = true;
						// Clearing the last logged status makes the next status check log its
						// result for the new printer.
						_state.LastLoggedStatus = null;

						Logger.Info("selectprinter: " + p.printerName);
					}
					else
					{
						_state.PrinterLoaded = false;
						Logger.Error("selectprinter FAIL: " + p.printerName);
					}
				}
                else {
					Logger.Debug("Printer " + _state.ActivePrinter + " already set. Skipping AX Set.");
				}

                return Context.Response;
			};
			Post["/checkprinterstatus"] = parameters =>
			{
				string status = "";

				// When the ignore flag is set, the Windows queue is not consulted at all and Ready
				// is always returned.
				if (_state.IgnorePrinterState)
				{
					Logger.Info("checkprinterstatus: Ignoring printer state, returning Ready");
					return "Ready";
				}


				// With no printer loaded the route returns an empty string.
				if (_state.PrinterLoaded)
				{
					LocalPrintServer printServer = new LocalPrintServer();
					printServer.Refresh();
					// QueueStatus is a flags value and the switch matches whole values only, so a
					// combination such as Paused plus PaperOut matches no case and ends in the
					// default text.
					switch (printServer.GetPrintQueue(_state.ActivePrinter).QueueStatus)
					{
						// Only the None state returns immediately as Ready; every other matched
						// state leaves a trailing space in the text.
						case PrintQueueStatus.None:
							status += "Ready";
							if (_state.LastLoggedStatus != status)
							{
								Logger.Info("checkprinterstatus: " + status);
								_state.LastLoggedStatus = status;
							}
							return status;
						case PrintQueueStatus.Paused:
							status += "Paused ";
							break;
						case PrintQueueStatus.Error:
							status += "Printer Error ";
							break;
						case PrintQueueStatus.PendingDeletion:
							status += "Pending Deletion ";
							break;
						case PrintQueueStatus.PaperJam:
							status += "Paper Jam ";
							break;
						case PrintQueueStatus.PaperOut:
							status += "Paper Out ";
							break;
						case PrintQueueStatus.ManualFeed:
							status += "Manual Feed ";
							break;
						case PrintQueueStatus.PaperProblem:
							status += "Page Problem ";
							break;
						case PrintQueueStatus.Offline:
							status += "OffLine ";
							break;
						case PrintQueueStatus.IOActive:
							status += "I/O Active ";
							break;
						case PrintQueueStatus.Busy:
							status += "Busy ";
							break;
						case PrintQueueStatus.Printing:
							status += "Printing ";
							break;
						case PrintQueueStatus.OutputBinFull:
							status += "Output Bin Full ";
							break;
						case PrintQueueStatus.NotAvailable:
							status += "Not Available ";
							break;
						case PrintQueueStatus.Waiting:
							status += "Waiting ";
							break;
						case PrintQueueStatus.Processing:
							status += "Processing ";
							break;
						case PrintQueueStatus.Initializing:
							status += "Initializing ";
							break;
						case PrintQueueStatus.WarmingUp:
							status += "Warming Up ";
							break;
						case PrintQueueStatus.TonerLow:
							status += "Toner Low ";
							break;
						case PrintQueueStatus.NoToner:
							status += "No Toner ";
							break;
						case PrintQueueStatus.PagePunt:
							status += "Page Punt ";
							break;
						case PrintQueueStatus.UserIntervention:
							status += "User Intervention ";
							break;
						case PrintQueueStatus.OutOfMemory:
							status += "Out of Memory ";
							break;
						case PrintQueueStatus.DoorOpen:
							status += "Printer Door Open ";
							break;
						case PrintQueueStatus.ServerUnknown:
							status += "ServerUnknown ";
							break;
						case PrintQueueStatus.PowerSave:
							status += "Power Save ";
							break;
						default:
							status = "Uknown Status";
							break;
					}
					// Logs only when the status text changes, so frequent polling does not flood
					// the log.
					if (_state.LastLoggedStatus != status)
					{
						Logger.Info("checkprinterstatus: " + status);
						_state.LastLoggedStatus = status;
					}
				}

				return status;

			};
			Get["/checkprintqueue"] = parameters =>
			{
				string status = "";
				if (_state.PrinterLoaded)
				{
					try
					{
						LocalPrintServer printServer = new LocalPrintServer();
						printServer.Refresh();
						PrintQueue printQueue = printServer.GetPrintQueue(_state.ActivePrinter);
						PrintJobInfoCollection collection = printQueue.GetPrintJobInfoCollection();
						foreach (PrintSystemJobInfo result in collection)
						{
							// Each job adds a segment that starts with a semicolon, e.g.
							// ";Status=Printing&DocumentName=T1&CurrentPage=0&TotalPages=1"; with
							// no jobs the result is empty.
							status = status + ";" + "Status="+result.JobStatus + "&" + "DocumentName=" + result.Name + "&" + "CurrentPage=" + result.NumberOfPagesPrinted + "&" + "TotalPages=" + result.NumberOfPages;
						}

						if (!String.IsNullOrEmpty(status)) 
						{ 
							Logger.Info("Queue checked: " + status);
						}
					}
					catch (Exception e)
					{
						// Logged and rethrown, so the caller gets an error response instead of an
						// empty status.
						Logger.Error("Exception while checking print queue.", e);
						throw;
					}

				}

				return status;

			};
			Post["/checkversion"] = parameters =>
			{
				bool completed = Task.Run(() => Printing.checkVersion()).Wait(TimeSpan.FromSeconds(30));
				if (completed)
				{
					Logger.Info("checkversion");
				}
				else
				{
					Logger.Error("checkversion FAIL");
				}
				return Context.Response; 
			};
			Post["/getuserandnetworkinformation"] = parameters =>
			{
				string info = "";
				// getUserAndNetworkInformation is read as a property; on timeout the empty string
				// is returned.
				bool completed = Task.Run(() => info = Printing.getUserAndNetworkInformation).Wait(TimeSpan.FromSeconds(30));
				if (completed)
				{ 
					form.Log(info); 
				}
				else
				{
					Logger.Error("getuserandnetworkinformation FAIL");
				}
				return info;
			};
			Post["/setcanvassize"] = parameters =>
			{
				var p = this.Bind<PrintParams>();
				// Width and height are boxed into object locals because the control takes them as
				// ref object.
				bool completed = Task.Run(() => { object width = p.width; object height = p.height; Printing.setCanvasSize(ref width, ref height); }).Wait(TimeSpan.FromSeconds(30));
				if (completed)
				{
					Logger.Info("setcanvassize: Setting canvas size to " + p.width + "(width) by " + p.height + "(height)");
				}
				else
				{
					Logger.Error("setcanvassize FAIL");
				}
				return Context.Response;

			};
			Post["/seterrorverbosity"] = parameters =>
			{
				// The verbosity is fixed at 2 and ignores any request content.
				short verbose = 2;
				bool completed = Task.Run(() => Printing.SetErrorVerbosity(ref verbose)).Wait(TimeSpan.FromSeconds(30));
				if (completed)
				{
					Logger.Info("seterrorverbosity: 2");
				}
				else
				{
					Logger.Error("seterrorverbosity FAIL");
				}
				return Context.Response;
			};
			Post["/setdebug"] = parameters =>
			{
				//For debugging active x:
				short debugVerbosity = 0;
				bool completed = Task.Run(() => Printing.SetDebug(ref debugVerbosity)).Wait(TimeSpan.FromSeconds(30));
				if (completed)
				{
					Logger.Info("setdebug: 0");
				}
				else
				{
					Logger.Error("setdebug FAIL");
				}
				return Context.Response;
			};
			Post["/buildreportfromstring"] = parameters =>
			{
				//This is an empty option that is being set to build site modifiable report.
				//Creates container in RPX which site can then modify. If directed to a modifiable RPX Template.
				try
				{

					// Passes an empty string to create the container the comment above describes,
					// with only a 3 second wait.
					bool completed = Task.Run(() => { string temp = ""; Printing.buildReportFromString(ref temp); }).Wait(TimeSpan.FromSeconds(3));
					if (completed)
					{
						Logger.Info("buildreportfromstring");
					}
					else
					{
						Logger.Error("buildreportfromstring FAIL");
					}
				}
				catch (Exception e) 
                {
					// A faulted task makes Wait throw here; the request then gets this text
					// instead of the 204 response.
					Logger.Error("10001: ActiveX Error Reported - If your calibration ticket printed successfully, disregard this error. If not, restart Director and ShoWare and try printing your ticket again. If issue persists contact your ShoWare representative.", e);
					return "10001: ActiveX Error Reported - If your calibration ticket printed successfully, disregard this error. If not, restart Director and ShoWare and try printing your ticket again. If issue persists contact your ShoWare representative.";
				}
				return Context.Response;
			};

			Post["/printpreview"] = parameters =>
			{
				// These view calls (preview, back, next) use the short 3 second wait.
				bool completed = Task.Run(() => Printing.printPreview()).Wait(TimeSpan.FromSeconds(3));
				if (completed)
				{
					Logger.Info("printpreview");
				}
				else
				{
					Logger.Error("printpreview FAIL");
				}
				return Context.Response;

			};
			Post["/moveback"] = parameters =>
			{
				bool completed = Task.Run(() => Printing.moveBack()).Wait(TimeSpan.FromSeconds(3));
				if (completed)
				{
					Logger.Info("moveback");
				}
				else
				{
					Logger.Error("moveback FAIL");
				}
				return Context.Response;
			};
			Post["/movenext"] = parameters =>
			{
				bool completed = Task.Run(() => Printing.moveNext()).Wait(TimeSpan.FromSeconds(3));
				if (completed)
				{
					Logger.Info("movenext");
				}
				else
				{
					Logger.Error("movenext FAIL");
				}
				return Context.Response;
			};
			Post["/sendtourl"] = parameters =>
			{
				var p = this.Bind<PrintParams>();
				Logger.Info("sendtourl: url=" + p.url + ", formData=" + p.formData);

				string URI = p.url;
				string myParameters = p.formData;

				try
				{
					int retryCount = 3;
					var interval = TimeSpan.FromSeconds(2);
					// Posts formData to the given URL as a form-encoded body, with a retry count
					// of 3 and a 2 second interval handed to RetryHelper; a new WebClient is made
					// on each attempt.
					Helpers.RetryHelper.RetryOnException(retryCount, interval, () =>
					{
						using (WebClient wc = new WebClient())
						{
							wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
							wc.UploadString(URI, myParameters);
						}
					});
				}
				catch (Exception ex)
				{
					// When all attempts fail, a modal message box is shown on the machine running
					// this service and the exception is rethrown to the request.
					System.Windows.Forms.MessageBox.Show("Director cannot communicate back to the site. Please check your network connection. Error message: " + ex.Message, "Error updating print status.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					throw;
				}
				return Context.Response;
			};
			Post["/restartprinting"] = parameters =>
			{
				Logger.Info("Printing restarting...");
				queue.RestartPrinting();
				return Context.Response;
			};
			Post["/setcashdrawer"] = parameters =>
			{
				//This is to set the diagnostic information
				var p = this.Bind<PrintParams>();
				form.Log("Setting cash drawer - Port: " + p.sPort + ", OpenChar: " + p.sOpenChar);
				string port = p.sPort;
				string openChar = p.sOpenChar;
				// Called directly on the request thread with no timeout wrapper, unlike most
				// control calls.
				Printing.setMMFCashDrawer(ref port, ref openChar);
				return Context.Response;
			};
			Get["/getcashdrawerstatus"] = parameters =>
			{
				// This gets the diagnostic information

				var value = Printing.getMMFCashDrawerStatus;
				form.Log("Cash Drawer Status: " + value);
				return value;
			};
			Get["/getcashdrawerstatusmsg"] = parameters =>
			{
				// This gets the diagnostic information

				var value = Printing.getMMFCashDrawerStatusMsg;
				form.Log("Cash Drawer Status Message: " + value);
				return value;
			};
		}


		/// <summary>
		/// Returns the shared control, creating it on first use under the lock. Printing is
		/// assigned before the printer is selected, so a failed or timed-out selection still leaves
		/// the instance in place and it is not rebuilt. If creation itself throws, Printing stays
		/// null and the next request tries again.
		/// </summary>
		public ShoWarePrinting GetBocaPrinter(string printerName)
		{
			lock (_printingLock)
			{
				if (Printing == null)
				{
					Logger.Info("GetBocaPrinter: Initializing (printerName=" + (printerName ?? "[using default printer]") + ")");

					try
					{
						// No COM off Windows (Mono's GetTypeFromCLSID throws PlatformNotSupportedException): the control's own type is built.
						Type t = Environment.OSVersion.Platform == PlatformID.Win32NT ? Marshal.GetTypeFromCLSID(new Guid("BF535BD4-74E1-4A30-9761-3406B2F38A2F")) : typeof(ShoWarePrinting);
						Printing = (ShoWarePrinting)Activator.CreateInstance(t);

						bool completed = Task.Run(() => 
						{
							// A null printerName means the printer the control already reports is
							// selected again.
							string targetPrinter = printerName ?? Printing.getPrinterName();
							return Printing.selectPrinter(ref targetPrinter); 
						}).Wait(TimeSpan.FromSeconds(30));
						if (completed)
						{
							form.Log("Printer " + (printerName ?? "default") + " initially selected.");
						}
						else
						{
							Logger.Error("GetBocaPrinter FAIL");
						}
					}
					catch (Exception ex)
					{
						Logger.Error("Failed to initially select printer", ex);
						form.Log("Initial printer selection failed.");
					}
				}
				return Printing;
			}
		}

		/// <summary>
		/// Lists the names of installed printers from System.Drawing; an enumeration error is
		/// logged and rethrown.
		/// </summary>
		public List<string> GetPrinterList()
		{
			try
			{
				List<string> printerList = new List<string>();
				foreach (string item in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
				{
					printerList.Add(item);
				}
				return printerList;
			}
			catch (Exception e)
			{
				Logger.Error(e.Message, e);
				throw;
			}
		}


		public string GetPrinterListAsCsv()
		{
			// Joins the names with commas; no printers gives an empty string.
			return string.Join(",", GetPrinterList().Select(x => x.ToString()).ToArray());
		}

		/// <summary>
		/// Single-consumer print queue: Enqueue adds jobs to a BlockingCollection and one
		/// background thread takes them in order, so only one WebPrint call runs at a time. The job
		/// counters live only in this instance.
		/// </summary>
		public class DirectorPrintQueue
		{
			private Thread thread;
			private int jobsCompleted = 0;
			private int jobsFailed = 0;
			private BlockingCollection<PrintParams> _jobs = new BlockingCollection<PrintParams>();
			private activeXErrors axErr = new activeXErrors();
			private MainForm form;

			public DirectorPrintQueue()
			{
				try
				{
					Logger.Info("Starting printing queue system");
					// The form may not be open yet at this point; OnStart looks it up again if it
					// is null.
					form = (MainForm)System.Windows.Forms.Application.OpenForms["MainForm"];
					thread = new Thread(OnStart);
					// A background thread, so it does not keep the process alive on exit.
					thread.IsBackground = true;
					thread.Start();
				}
				catch (Exception e)
				{
					Logger.Error("Error initiating Print Queue thread", e);
				}
			}

			/// <summary>
			/// Replaces the consumer thread on the same job collection, so jobs not yet taken
			/// remain queued. It then cancels every job in every print queue on the local server,
			/// not only the active printer, and runs the reset script and waits for it to finish.
			/// </summary>
			public void RestartPrinting() 
			{ 
				try 
				{
					form.Log("Printing Restarted.");
					thread.Abort();
					thread = new Thread(OnStart);
					thread.IsBackground = true;
					thread.Start();

					try
					{
						//Clear printer queue.
						using (PrintServer printServer = new PrintServer())
						{
							var printQueues = printServer.GetPrintQueues();
							foreach (var printQueue in printQueues)
							{
								using (var existingPrintQueue = new PrintQueue(printServer, printQueue.Name, PrintSystemDesiredAccess.UsePrinter))
								{
									// Remove all jobs in the queue
									var printJobInfoCollection = existingPrintQueue.GetPrintJobInfoCollection();
									foreach (PrintSystemJobInfo job in printJobInfoCollection)
									{
										job.Cancel();
									}
								}
							}
						}
					}
					catch (Exception e)
					{
						Logger.Error("Unable to purge printer queue.", e);
					}
					try
					{
						//Running VBS script in a subprocess that restarts the printer service.

						using (Process exeProcess = new Process())
						{
							string path = string.Format(@"C:\Program Files (x86)\ShoWare Director\Resources");
							exeProcess.StartInfo.WorkingDirectory = path;
							exeProcess.StartInfo.FileName = "reset_printer.vbs";
							exeProcess.StartInfo.CreateNoWindow = true;
							exeProcess.EnableRaisingEvents = true;
							exeProcess.Start();
							exeProcess.WaitForExit();
						}
					}
					catch (Exception e)
					{
						// A script failure is passed on to the outer catch, which tells the user
						// to restart the computer.
						throw e;
					}
				}
				catch (Exception e) 
				{ 
					form.Log("Failed to restart printing! Please restart your computer.");
					Logger.Error("Error attempting to print restart printing.", e);
				}
			}

			public void Enqueue(PrintParams job)
			{
				Logger.Debug(job.ToString());
				_jobs.Add(job);
			}

			private void OnStart()
			{
				// Blocks until a job is available and then handles jobs one at a time in the order
				// they were added.
				foreach (PrintParams job in _jobs.GetConsumingEnumerable())
				{
					if(form == null) {
						form = (MainForm)System.Windows.Forms.Application.OpenForms["MainForm"];
					}

					form.Log("Printing...");
					form.Log("Job " + job.printJobName + " printing, with " + job.ParameterStr);
					try
					{
						string jobName = job.printJobName;
						string parameterStr = job.ParameterStr;

						//Directly print, and have it time out on its own, or return.
						Task<bool> printTask = Task.Run(() => Printing.WebPrint(ref jobName, ref parameterStr));
						// Waits up to 60 seconds; on timeout the job is counted as failed while
						// the control call may still be running.
						bool completed = printTask.Wait(TimeSpan.FromSeconds(60));

						if (completed)
						{
							jobsCompleted++;
							// Result is the bool returned by WebPrint; reading it is safe here
							// because the task has completed.
							form.Log("Printing completed succesfully? " + printTask.Result);
							form.Log("Jobs Completed: " + jobsCompleted.ToString());
							form.Log("Jobs Failed: " + jobsFailed.ToString() + Environment.NewLine);
						}
						else
						{
							jobsFailed++;
							form.Log("Printing Failed (webprint)! ActiveX Timeout...");
							form.Log("Jobs Completed: " + jobsCompleted.ToString());
							form.Log("Jobs Failed: " + jobsFailed.ToString() + Environment.NewLine);

							Logger.Error("Error attempting to print job from queue.");
						}
					}
					catch (Exception e)
					{
						// A faulted print is logged and the loop goes on to the next job; the
						// failed counter is not raised on this path.
						Logger.Error("Error attempting to print job from queue..", e);
					}
				}
		  }
		}
		public class activeXErrors
		{
			[DllImport("user32.dll", EntryPoint = "SendMessage")]
			static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

			const uint WM_CLOSE = 0x0010;

			/// <summary>
			/// Scans all processes for main window titles containing the search text and sends
			/// WM_CLOSE to the main window of the last match found.
			/// </summary>
			public void closeAll()
			{
				void CloseWindow(IntPtr hwnd)
				{
					int result = (int)SendMessage(hwnd, WM_CLOSE, (IntPtr)0, (IntPtr)0); // close the window using API
				}

				//Close window with title containing "ActiveReports"
				IntPtr hwnd = IntPtr.Zero;

				//find active reports window - which has the ticket for us.
				Process[] processlist = Process.GetProcesses();
				foreach (Process process in processlist)
				{
					if (process.MainWindowTitle.Contains("ActiveReports"))
					{
						hwnd = process.MainWindowHandle;
					}
				}

				// If no title matched, the handle is still IntPtr.Zero when it is passed to
				// SendMessage.
				CloseWindow(hwnd); // close the window using API


			}
		}
	}
}
