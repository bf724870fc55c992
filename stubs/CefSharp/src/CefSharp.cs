// Plain stand-in for the CefSharp / CefSharp.WinForms members the till client's DisplayWindow (001) uses.
// No browser: the control raises IsBrowserInitializedChanged once, after its first handle exists (posted,
// as the browser's own event comes later), holds the HTML of the page it is told to load and paints
// that page's text.
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CefSharp
{
	public enum LogSeverity { Default, Disable = 99 }

	public class CefSettings
	{
		public LogSeverity LogSeverity { get; set; }
	}

	public static class Cef
	{
		public static bool Initialize(CefSettings settings) => true;

		public static void EnableHighDPISupport() { }
	}
}

namespace CefSharp.WinForms
{
	public class ChromiumWebBrowser : Control
	{
		public ChromiumWebBrowser(string address) { }

		public string Html { get; private set; } = "";
		public bool IsBrowserInitialized { get; private set; }
		public event EventHandler IsBrowserInitializedChanged;

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (!IsBrowserInitialized)
			{
				IsBrowserInitialized = true;
				BeginInvoke((Action)(() => IsBrowserInitializedChanged?.Invoke(this, EventArgs.Empty)));
			}
		}

		/// <summary>Reads the page at the address (a file path) and shows its text.</summary>
		public void Load(string address)
		{
			Html = File.Exists(address) ? File.ReadAllText(address) : "";
			string text = Regex.Replace(Regex.Replace(Html, "<head>.*?</head>", "", RegexOptions.Singleline), "<[^>]*>", "");
			Action show = () => { Text = text; Invalidate(); };
			if (InvokeRequired)
				BeginInvoke(show);
			else
				show();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(Color.White);
			TextRenderer.DrawText(e.Graphics, System.Net.WebUtility.HtmlDecode(Text).Trim(), Font, ClientRectangle, Color.Black, TextFormatFlags.WordBreak);
		}
	}
}
