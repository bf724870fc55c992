/*
 * Case-insensitive string map that can be filled by scanning text for matching open and close tags
 * and written back out as tags; missing keys read as empty strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;

namespace Valrirex.Library.Classes
{
	public class StringDictionary : IEnumerable<KeyValuePair<string, string>>
	{
		public StringDictionary()
		{
			data = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		}

		public StringDictionary(string xml, char cLDelim = '<', char cRDelim = '>')
		{
			data = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			try
			{
				// Matches an opening tag whose name doesn't start with '/', then the shortest text
				// up to the close tag of the same name; Singleline lets values span lines.
				// "<a>1</a><b>2</b>" yields a=1 and b=2, and a nested tag stays inside its
				// parent's value.
				string pattern = string.Format(@"\{0}(?'field'[^/].*?)\{1}(?'data'.*?)\{0}/\k'field'\{1}", cLDelim, cRDelim);

				Regex r = new Regex(pattern, RegexOptions.Singleline);
				MatchCollection ms = r.Matches(xml);

				foreach (Match m in ms)
				{
					try	//don't choke if there is a dupliate vars set in parsing the xml
					{
						// A repeated name makes Add throw, which is ignored, so the first
						// occurrence wins.
						data.Add(m.Groups["field"].ToString(), m.Groups["data"].ToString());
					}
					catch (Exception) { }
				}
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format("Unable to create StringDictionary for {0}", xml), ex);
			}
		}

		public string ToXml()
		{
			StringWriter swritr = new StringWriter();

			foreach (var element in this)
			{
				string s = "";

				s = element.Value;

				swritr.Write(string.Format("<{0}>{1}</{0}>", element.Key, s));
			}

			return swritr.ToString();
		}

		public string this[string key]
		{
			get
			{
				string data;
				if (this.data.TryGetValue(key, out data))
					return data;
				return "";
			}
			// Replaces any existing value, so here the last write wins.
			set
			{
				if (this.data.ContainsKey(key))
					this.data.Remove(key);
				this.data.Add(key, value);
			}
		}

		public bool ContainsKey(string key)
		{
			return data.ContainsKey(key);
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
		{
			return ((IEnumerable<KeyValuePair<string, string>>)data).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<KeyValuePair<string, string>>)data).GetEnumerator();
		}

		Dictionary<string, string> data;
	}
}
