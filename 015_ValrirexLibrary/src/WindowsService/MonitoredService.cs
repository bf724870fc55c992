/*
 * Windows service base class that reports to a local monitor over the length-prefixed Socket. The
 * monitor's port arrives as custom service commands, one decimal digit per command, and committing
 * it rebuilds the socket. SendToSocket exchanges a message with the monitor and passes any [func]
 * in the reply to ProcessFunction; DoTemplateReplacement fills <<name>> placeholders from
 * GetReplacement, which subclasses extend along with DoRefresh and the lag-time hooks.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.ServiceProcess;
using Valrirex.Library.Classes;

namespace Valrirex.Library.WindowsService
{
	[System.ComponentModel.DesignerCategory("Code")]
	public abstract class MonitoredService : ServiceBase
	{
		int m_iPort = 0; //socket port monitoring your service
		int m_iPortTemp = 0; //used for assembling the new socket port monitoring your service
		Valrirex.Library.Classes.Socket m_sock = null;
		Stopwatch swRuntime = new Stopwatch();

		public MonitoredService(bool bDebug = false)
		{
			if (!bDebug)
			{
				// Outside debug mode the service starts on port 4216 until the monitor commits
				// another port.
				m_iPort = 4216;  //Valrirex Service Monitor
				SetupSocket();
			}
		}

		protected override void OnStart(string[] args)
		{
			swRuntime.Restart();
			base.OnStart(args);
		}

		//Receive the socket port number one digit at a time as commands 200-209
		//The service must then be refreshed
		protected override void OnCustomCommand(int command)
		{
			// 128 only triggers a refresh and, unlike the other commands, is not passed on to the
			// base handler.
			if (128 == command)
			{
				DoRefresh();
			}
			else
			{
				// Port 4216 arrives as 210 to clear, then 204, 202, 201, 206, building 4, 42, 421,
				// 4216, and finally 211 to commit it.
				if (200 <= command && 209 >= command)
				{
					m_iPortTemp *= 10;
					m_iPortTemp += command - 200;
				}
				else if (210 == command) //reset socket port number
				{
					m_iPort = 0;
					m_iPortTemp = 0;
				}
				else if (211 == command) //socket command received
				{
					m_iPort = m_iPortTemp;
					m_iPortTemp = 0;
					Logging.Log(5, "ServiceMonitor port number received: " + m_iPort.ToString());
					SetupSocket();
					DoRefresh();
				}
				base.OnCustomCommand(command);
			}
		}

		//user to override and customize
		public virtual void DoRefresh() { }

		//setup socket
		protected void SetupSocket()
		{
			// Any old socket is disposed first; port 0 leaves none, as does a failed constructor,
			// and SendToSocket then does nothing.
			try
			{
				KillSocket();
				if (m_iPort == 0) return;
				m_sock = new Classes.Socket("127.0.0.1:" + m_iPort.ToString(), iConnectTimeoutMs: 3000);
			}
			catch { }
		}

		//destroy socket
		protected void KillSocket()
		{
			try
			{
				if (m_sock != null)
				{
					m_sock.Dispose();
					m_sock = null;
				}
			}
			catch { }
		}

		//send to monitor
		protected void SendToSocket(string s)
		{
			try
			{
				if (m_sock != null)
				{
					string sReceived = m_sock.Communicate(s);
					string sCheckFunc = ExtractArg("func", sReceived);
					if (sCheckFunc != "") ProcessFunction(sCheckFunc, sReceived);
				}
			}
			catch
			{
				// Any failure, such as the socket not being connected, drops the socket until the
				// next port commit recreates it.
				KillSocket();
			}
		}

		//get monitor variables
		protected virtual string GetReplacement(string sName)
		{
			try
			{
				if (sName == "serviceverb")
				{
					int iVerbosity = Logging.CheckVerbosity();
					return iVerbosity.ToString();
				}

				if (sName == "runtime")
				{
					if (swRuntime.Elapsed.TotalHours < 1)
					{
						return string.Format("{0} minutes", swRuntime.Elapsed.Minutes.ToString());
					}
					else if (swRuntime.Elapsed.TotalHours < 24)
					{
						// Runtime uses the coarsest fitting scale: 26 hours 5 minutes gives "1
						// days 2 hours 5 minutes".
						return string.Format("{0} hours {1} minutes", swRuntime.Elapsed.Hours.ToString(), swRuntime.Elapsed.Minutes.ToString());
					}
					else
					{
						return string.Format("{0} days {1} hours {2} minutes", swRuntime.Elapsed.Days.ToString(), swRuntime.Elapsed.Hours.ToString(), swRuntime.Elapsed.Minutes.ToString());
					}
				}

				if (sName == "lagtimepull")
				{
					return LagTimePull();
				}

				if (sName == "lagtimepush")
				{
					return LagTimePush();
				}
			}
			catch { }

			return "";
		}

		//user to override and customize
		protected virtual string LagTimePull() { return ""; }
		protected virtual string LagTimePush() { return ""; }

		//extra processing if sent from web client
		protected virtual void ProcessFunction(string sCmd, string sFull)
		{
			try
			{
				if (sCmd == "verb")
				{
					string sVerb = ExtractArg("chg", sFull);
					int iVerb;
					// A reply such as "[func]verb[/func][chg]-1[/chg]" lowers verbosity by one.
					if (int.TryParse(sVerb, out iVerb)) Logging.iniVars.Verbosity += iVerb;
				}
				DoRefresh();
			}
			catch { }
		}

		//perform template replacement
		protected string DoTemplateReplacement(string sTemplate)
		{
			var sb = new StringBuilder(sTemplate);
			try
			{
				Regex r = new Regex(@"\<\<(.+?)\>\>");
				for (;;)
				{
					// The search restarts from the beginning after each replacement, since Insert
					// can change the text's length.
					Match m = r.Match(sb.ToString());
					// The loop ends once no placeholder is left to match.
					if (!m.Success)
					{
						break;
					}
					var sFind = m.Groups[1].ToString().Trim();
					var sReplacement = GetReplacement(sFind);
					Insert(sb, sReplacement, m.Groups[0].Index, m.Groups[0].Index + m.Groups[0].Length);
				}
			}
			catch { }
			return sb.ToString();
		}

		//string replace with length matching
		protected void Insert(StringBuilder sb, string sIns, int iL, int iR)
		{
			try
			{
				int iTotalRange = iR - iL;
				int i;
				for (i = 0; i < iTotalRange; i++)
				{
					if (i >= sIns.Length) sb[i + iL] = ' ';
					else sb[i + iL] = sIns[i];
				}
				if (i < sIns.Length) sb.Insert(i + iL, sIns.Substring(i));
			}
			catch { }
		}

		//extract argument
		protected string ExtractArg(string sExtract, string s)
		{
			try
			{
				string sreg = string.Format(@"\[{0}\](.*?)\[/{0}\]", sExtract);

				Regex myRegex = new Regex(sreg);
				Match myMatch = myRegex.Match(s);
				// No match gives "", which SendToSocket treats as no function to run.
				if (myMatch.Groups.Count > 0) return myMatch.Groups[1].ToString();

			}
			catch { }
			return "";
		}
	}
}
