/*
 * Helpers for the small web server: parse form-encoded POST bodies and URL query strings into
 * name-value collections, and build a short HTML message page that redirects after a delay.
 */
using System.Collections.Specialized;
using System.IO;
using System.Web;

namespace Valrirex.Library.WindowsService
{
	public static class WebHelpers
	{
		public static NameValueCollection PostNVC(Stream inputStream)
		{
			string strData;

			// Disposing the reader also closes inputStream, so the body can be read only once
			// here.
			using (var reader = new StreamReader(inputStream))
			{
				strData = reader
					.ReadToEnd();
			}

			return HttpUtility
				.ParseQueryString(strData);
		}

		public static NameValueCollection GetNVC(string cRawUrl)
		{
			// Without a '?', IndexOf gives -1 and the whole URL is parsed; "/p?a=1&b=2" yields a=1
			// and b=2.
			int i = cRawUrl.IndexOf('?');

			return HttpUtility.
				ParseQueryString(cRawUrl.Substring(i + 1));
		}

		static public string CSS = "table{font:normal 76%/150% \"Lucida Grande\",\"Lucida Sans Unicode\",Verdana,Arial,Helvetica,sans-serif;border-collapse:separate;border-spacing:0;margin:0 0 1em;color:#000}table a{color:#523a0b;text-decoration:none;border-bottom:1px dotted}table a:visited{color:#444;font-weight:400}table a:visited:after{content:\"\\00A0\\221A\"}table a:hover{border-bottom-style:solid}tfoot td,tfoot th,thead td,thead th{border:1px solid #523a0b;border-width:1px 0;background:#ebe5d9}th{font-weight:400;line-height:normal;padding:.25em .5em;text-align:left}tbody th,td{padding:.25em .5em;text-align:left;vertical-align:top}tbody th{color:#444;font-weight:400;white-space:nowrap}tbody th a:link,tbody th a:visited{font-weight:700}tbody td,tbody th{border:1px solid #fff;border-width:1px 0}tbody tr.odd td,tbody tr.odd th{border-color:#ebe5d9;background:#f7f4ee}tbody tr:hover td,tbody tr:hover th{background:#ffe;border-color:#523a0b}caption{font-family:Georgia,Times,serif;font-weight:400;font-size:1.4em;text-align:center;margin:0;padding:.5em .25em}";

		public static string QuickPage(string sMsg, int iTime = 4, string UrlRedirect = "/")
		{
			// The meta refresh sends the browser to UrlRedirect after iTime seconds, and CSS
			// styles any tables in sMsg.
			return string.Format("<html><head><title>Message</title><style media=\"screen\" type=\"text/css\">{1}</style><meta http-equiv=\"refresh\" content=\"{3};URL='{2}'\"></head><body lang=EN-US>{0}</body></html>", sMsg, CSS, UrlRedirect, iTime);
		}
	}
}
