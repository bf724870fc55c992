using System;
using System.Text;

namespace Valrirex.Library
{
  /// <summary>
  /// Builds request strings from MTag fields. Fields appear in the order appended.
  /// </summary>
  public static class MiddlewareHelpers
  {
    public static string GetCheckAndValidatePassCall(char cPrefix, string sPassNo, string sLocation, string sOperator, string sSalespoint, string sRawScan = "")
    {
      var sb = new StringBuilder();
      sb.Append("<func>CheckAndValidatePass</func>");
      // The raw scan is added only when it is nonempty.
      if (sRawScan != "") sb.Append(Functions.MTag(sRawScan, "tcPassNo"));
      sb.Append("<tcwhichkey></tcwhichkey>");
      sb.Append(Functions.MTag(cPrefix, "tcprefix"));
      sb.Append(Functions.MTag(sPassNo, "tnpassno"));
      sb.Append(Functions.MTag(sLocation, "tcphyslocation"));
      // Operator and salespoint are appended as given, not wrapped by MTag as in
      // GetTricklePassCall.
      sb.Append(sOperator);
      sb.Append(sSalespoint);
      sb.Append(Functions.MTag("1", "tnnumvals"));
      sb.Append(Functions.MTag("0.00", "typrice"));
      sb.Append(Functions.MTag("STR", "tcReturnType"));
      return sb.ToString();
    }
    public static string GetTricklePassCall(char cPrefix, string sPassNo, string sLocation, string sOperator, string sSalespoint, DateTime dtScan, string sRawScan = "")
    {
      var sb = new StringBuilder();
      sb.Append("<func>tricklepass</func>");
      if (sRawScan != "") sb.Append(Functions.MTag(sRawScan, "tcPassNo"));
      sb.Append(Functions.MTag(cPrefix, "tcprefix"));
      sb.Append(Functions.MTag(sPassNo, "tnpassno"));
      sb.Append(Functions.MTag(sLocation, "tcphyslocation"));
      // 24-hour local time with no zone.
      sb.Append(Functions.MTag(dtScan.ToString("yyyy-MM-dd HH:mm:ss"), "ttScanDateTime"));
      sb.Append(Functions.MTag(sOperator, "tcoperator"));
      sb.Append(Functions.MTag(sSalespoint, "tcsalespoint"));
      sb.Append(Functions.MTag("1", "tnnumvals"));
      sb.Append(Functions.MTag("0.00", "typrice"));
      sb.Append(Functions.MTag("STR", "tcReturnType"));
      return sb.ToString();
    }
    public static string GetSetWithPrimaryKeyCall(string sTable, string sPrimaryKey, string sRec, string sOperator, string sSalespoint)
    {
      var sb = new StringBuilder();
      sb.Append("<func>modifyrec</func>");
      sb.Append(Functions.MTag(sOperator, "tcoperator"));
      sb.Append(Functions.MTag(sSalespoint, "tcsalespoint"));
      sb.Append(Functions.MTag(sTable, "tctablename"));
      sb.Append(Functions.MTag("C", "tvprimarykeytype"));
      sb.Append(Functions.MTag(sPrimaryKey, "tvprimarykey"));
      sb.Append(Functions.MTag(sRec, "tcrecorddata"));
      return sb.ToString();
    }

    public static bool IsSalesEZError(string sResponse)
    {
      // Success requires the exact text "<ERR>0</ERR>". An empty response counts as an error, and
      // null throws.
      if (sResponse.IndexOf("<ERR>0</ERR>") == -1) return true;
      return false;
    }
    public static bool IsMiddlewareError(string sResponse)
    {
      if (sResponse.IndexOf("<ERR>0</ERR>") == -1) return true;
      return false;
    }
    public static int ParseStatusCode (string sResponse)
    {
      bool bFound = false;
      int iStatus = SqmlHelpers.ParseSqmlInt(sResponse, "STATUSCODE", ref bFound);
      if (bFound) return iStatus;
      // Returns -1 when STATUSCODE is absent. A present but non-numeric value yields 0.
      return -1;
    }

    public static string GetSalesPtLockKeyStringRec(out int iNewLockKey, int iRecLockKey, string csCurrentKeyHist)
    {
      Random r = new Random();
      // Upper bound is exclusive, so the key is 1 to 32766.
      iNewLockKey = r.Next(1, 32767);


      string lockKeyPart = String.Format("{0}", iNewLockKey);

      string lockKeyHistPart;
      DateTime now = System.DateTime.Now;
      string csName;
      MiddlewareHelpers.GetComputerInfo(out csName);
      lockKeyHistPart = String.Format("<date>{0}</date><new>{1}</new><old>{2}</old><info>{3}</info> - {4}",
          now.ToString("s"),
          iNewLockKey,
          iRecLockKey,
          csName,
          csCurrentKeyHist);
      // Capped at 2024 characters, since the previous history is chained after " - " on every
      // call.
      if (lockKeyHistPart.Length > 2024)
        lockKeyHistPart = Functions.Substr(lockKeyHistPart, 0, 2024);

      // Each part is prefixed by its length in five digits, e.g. key 123 gives "LOCK_KEY
      // 00003123". Both lengths fit in five digits.
      string lockKeyString = String.Format("LOCK_KEY  {0:D5}{1}KEY_HIST  {2:D5}{3}",
          lockKeyPart.Length,
          lockKeyPart,
          lockKeyHistPart.Length,
          lockKeyHistPart);
      return lockKeyString;
    }

    /// <summary>
    /// Host name followed by each resolved address, each ending in a space. DNS failures throw to
    /// the caller. Returns true whenever it returns.
    /// </summary>
    public static bool GetComputerInfo(out string csName)
    {
      csName = "";

      string myHost = System.Net.Dns.GetHostName();
      csName = csName + myHost + " ";
      System.Net.IPHostEntry myIPs = System.Net.Dns.GetHostEntry(myHost);
      foreach (System.Net.IPAddress ip in myIPs.AddressList)
      {
        csName = csName + ip.ToString() + " ";
      }
      return true;
    }
  }
}
