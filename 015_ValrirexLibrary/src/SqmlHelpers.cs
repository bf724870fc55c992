using System;
using System.Globalization;

namespace Valrirex.Library
{
  public static class SqmlHelpers
  {
    public static System.Globalization.CultureInfo cultureUS = new System.Globalization.CultureInfo("en-US");

    public static string ParseSqmlString(string sSqml, string sTag, ref bool bFound)
    {
      string sBegin = string.Format("<{0}>", sTag);
      string sEnd = string.Format("</{0}>", sTag);

      // Case-insensitive, using the first opening and first closing tag. Repeated or nested tags
      // are not paired.
      int iStart = sSqml.IndexOf(sBegin, StringComparison.OrdinalIgnoreCase);
      if (iStart != -1) iStart += sBegin.Length;
      int iEnd = sSqml.IndexOf(sEnd, StringComparison.OrdinalIgnoreCase);

      // "<A></A>" is found with an empty value. A closing tag before the opening one counts as not
      // found.
      if ((iEnd - iStart >= 0) && (iEnd != -1) && (iStart != -1))
      {
        bFound = true;
        return sSqml.Substring(iStart, iEnd - iStart).TrimEnd();
      }
      else
      {
        bFound = false;
        return "";
      }
    }

    public static int ParseSqmlInt(string sSqml, string sTag, ref bool bFound)
    {
      string tempStr = ParseSqmlString(sSqml, sTag, ref bFound);
      if (!bFound) return 0;
      decimal tempVal = new decimal();
      // Parsed as decimal so "12.6" becomes 13. Convert rounds halves to even, so 12.5 gives 12.
      // Unparsable text gives 0 with bFound still true.
      decimal.TryParse(tempStr, out tempVal);
      return System.Convert.ToInt32(tempVal);
    }

    public static DateTime ParseSqmlDateTime(string sSqml, string sTag, ref bool bFound)
    {
      DateTime tempVal = new DateTime();
      string tempStr = ParseSqmlString(sSqml, sTag, ref bFound);
      if (bFound)
        DateTime.TryParse(tempStr, CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out tempVal);
      return tempVal;
    }

    public static DateTime ParseSqmlDateTimeUS(string sSqml, string sTag, ref bool bFound)
    {
      DateTime tempVal = new DateTime();
      string tempStr = ParseSqmlString(sSqml, sTag, ref bFound);

      if (bFound)
      {
        // Parsed as en-US, so "03/04" is March 4.
        if (!DateTime.TryParse(tempStr, cultureUS, System.Globalization.DateTimeStyles.None, out tempVal))
          Logging.Log(2, string.Format("DateTime parsing error: {0}", tempStr));
      }
      return tempVal;
    }

    public static string GetXMLString(string csResponse, string sTagName)
    {
      string csVal = "";
      bool b = false;
      csVal = ParseSqmlString(csResponse, sTagName, ref b);
      return csVal;
    }
    public static int GetXMLInt(string csResponse, string sTagName, int iDef = 0)
    {
      bool b = false;
      string csVal = ParseSqmlString(csResponse, sTagName, ref b);
      if (b)
        int.TryParse(csVal, out iDef);
      return iDef;
    }

    public static decimal GetXMLDecimal(string csResponse, string sTagName, decimal dDef = 0.00M)
    {
      bool b = false;
      string csVal = ParseSqmlString(csResponse, sTagName, ref b);
      if (b)
        decimal.TryParse(csVal, out dDef);
      return dDef;
    }

  }

}
