using Valrirex.Library;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Valrirex.Library
{
  /// <summary>
  /// Static front for the main log. Every public call except the Func overload and the Verbosity
  /// property runs Check first, so an ini edit or a new day replaces the file before writing.
  /// </summary>
  public static class Logging
  {

    public static LoggingIniVars iniVars;

    // Severities as the library logs them: 1 for errors, 2 for warnings.
    public enum LogLevel { Error = 1, Warning = 2 }

    /// <summary>
    /// Day of year the current file was opened for. It is only compared when LogByDate is set.
    /// </summary>
    private static int m_iDate = 0;

    /// <summary>
    /// Only read when SetMain builds a LogFile. The static constructor has already built one, so a
    /// new value applies at the next rebuild.
    /// </summary>
    public static bool UseMutex { get; set; } = false;

    private static ILogFile m_lMain = null;

    static Logging()
    {
      iniVars = new LoggingIniVars();
      SetMain();
    }

    private static void SetMain()
    {
      // Dispose the old log before replacing it so its file is released.
      if (m_lMain != null)
      {
        m_lMain.Dispose();
        m_lMain = null;
      }

      var sDate = "";
      if (iniVars.LogByDate)
      {
        var sDateVal = "";
        m_iDate = DateTime.Now.DayOfYear;

        // Suffix of the form "_yyyy-MM-dd", so each day writes to its own file.
        sDateVal = "_" + DateTime.Now.ToString("yyyy-MM-dd");
        sDate = sDateVal;
      }
      if (!iniVars.LogByInstance)
        m_lMain = new LogFile(sDate, false, UseMutex, !UseMutex);
      else
        m_lMain = new InstanceLogFile(sDate, false);
      m_lMain.Pattern = iniVars.Pattern;
    }

    private static void Check()
    {

      // A changed ini always rebuilds. Otherwise a rebuild happens only when date logging is on
      // and the day of year has moved.
      if (iniVars.CheckIni())
      {
        SetMain();
      }
      else
      {
        if (!iniVars.LogByDate) return;
        if (m_iDate != DateTime.Now.DayOfYear) SetMain();
      }
    }

    public static void Log(Exception e)
    {
      Check();
      m_lMain.Log(e);
    }

    public static void Log(string sMessage, int iSeverity = 5)
    {
      Check();
      // Lower numbers are more severe. With the default severity of 5, a message is dropped unless
      // Verbosity is at least 5.
      if (iSeverity <= iniVars.Verbosity)
      {
        m_lMain.Log(sMessage, iSeverity);
      }
    }
    public static void Log(int iSev, string sMsg)
    {
      Log(sMsg, iSev);
    }

    public static void LogSqlCommand(int iSeverity, string sDesc, System.Data.SqlClient.SqlCommand cmd, bool bLogParameters = true)
    {
      Check();
      if (iSeverity <= iniVars.Verbosity)
      {
        // Any failure while building the text, such as a parameter whose Value is null, is
        // swallowed and nothing is logged.
        try
        {
          var sCommand = new System.Text.StringBuilder(sDesc + ": " + cmd.CommandText);
          if (bLogParameters)
            foreach (System.Data.SqlClient.SqlParameter oParm in cmd.Parameters)
              sCommand.Append(" " + oParm.ParameterName + "=" + oParm.Value.ToString());
          m_lMain.Log(sCommand.ToString(), iSeverity);
        }
        catch
        {

        }
      }
    }
    /// <summary>
    /// func is called only when the level passes, so an expensive message is never built otherwise.
    /// Check is not called here.
    /// </summary>
    public static void Log(int VerboseLevel, Func<String> func)
    {
      if (iniVars.Verbosity >= VerboseLevel)
      {
        m_lMain.Log(func(), VerboseLevel);
      }
    }
    public static void LogFormat(int iSev, string sMsg, params object[] args)
    {
      // The string is formatted before the verbosity test, and a format string that does not match
      // args throws here.
      Log(string.Format(sMsg, args), iSev);
    }

    public static void Clear()
    {
      Check();
      m_lMain.Clear();
    }

    public static LogFile GetLog()
    {
      Check();
      return m_lMain.GetLog();
    }

    public static void AddMetadata(string sKey, string sVal)
    {
      Check();
      m_lMain.AddMetadata(sKey, sVal);
    }

    public static void ClearMetadata()
    {
      Check();
      m_lMain.ClearMetadata();
    }




    // Checks for ini changes and recreates the log, so apps can trust this value is up-to-date
    public static int CheckVerbosity()
    {
      Check();
      return iniVars.Verbosity;
    }

    /// <summary>
    /// Returns the cached value without Check. Use CheckVerbosity for a refreshed one.
    /// </summary>
    public static int Verbosity
    {
      get { return iniVars.Verbosity; }
      private set { }
    }

    // Just log the Stack Trace
    public static void WriteStackTrace(int FrameOffset = 0, bool ShowAll = true, int Verbosity = 0)
    {
      Log(Verbosity, GetStackTrace(FrameOffset, ShowAll));
    }

    // Get stack trace, either to entry point or all the way out of method calls
    // optionally apply a frame offset to work back in the stack, like if being called by Log ( no need now but kept )
    public static string GetStackTrace(int FrameOffset = 0, bool ShowAll = true)
    {
      var stack = new System.Text.StringBuilder();
      var trace = new StackTrace();
      int iStartFrame = 0;

      // we don't want the stack trace to include the Logging library, skip over those frames
      for (var val = 0; val <= trace.FrameCount; val++)
      {
        var frame = new StackFrame(val, true);
        var fileName = System.IO.Path.GetFileName(frame.GetFileName());
        if (fileName != "Logging.cs" && fileName != "LogFile.cs")
        {
          iStartFrame = val;
          break;
        }
      }

      iStartFrame += FrameOffset;

      var iUntilFrame = trace.FrameCount - 1;
      // With ShowAll false, only the start frame is written.
      if (!ShowAll)
        iUntilFrame = iStartFrame;

      // Written outermost first and joined by " - ", so the text reads caller to callee. Frames
      // without a file name are skipped.
      for (var val = iUntilFrame; val >= iStartFrame; val--)
      {
        var framea = new StackFrame(val, true);
        if (framea.GetFileName() == null) continue;
        if (stack.Length > 0) stack.Append(" - ");
        stack.Append(framea.GetMethodName());
        stack.Append(string.Format("[{0}] Line:{1}", System.IO.Path.GetFileName(framea.GetFileName()), framea.GetFileLineNumber()));
      }
      return stack.ToString();
    }

    public static string GetMethodName(this StackFrame sf)
    {
      // Takes the text between a space and "(", e.g. "Void Log(System.String)" gives "Log".
      // Otherwise the full signature is returned.
      var methodNameExpression = new Regex(@" ([\S]+?)\(");
      var match = methodNameExpression.Match(sf.GetMethod().ToString());
      if (match.Success && match.Groups.Count > 1)
      {
        return match.Groups[1].ToString();
      }
      else
        return sf.GetMethod().ToString();
    }
  }

  // For auxiliary logs to maximize up-to-the-minute Logging Preference updates
  // we won't bail quite so early from the "Append" calls on auxiliary log files
  // and check every time for a new .ini file.
  public static class LogAux
  {

    public static LoggingIniVars iniVars;

    public static bool UseMutex { get; set; } = false;



    /// <summary>
    /// Keyed by name plus the optional date suffix. All entries are disposed and dropped on an ini
    /// change.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, LogFile> m_lLogs = null;

    static LogAux()
    {
      m_lLogs = null;
      iniVars = new LoggingIniVars();
      ResetLogs();
    }

    private static void ResetLogs()
    {
      if (m_lLogs != null)
      {
        foreach (var oItem in m_lLogs)
        {
          oItem.Value.Dispose();
        }
      }
      m_lLogs = new System.Collections.Generic.Dictionary<string, LogFile>();
    }

    public static LogFile GetLog(string sAux)
    {
      try
      {
        if (iniVars.CheckIni())
          ResetLogs();

        // The date goes into the key, so each day opens a new LogFile. Earlier days stay in the
        // dictionary until the next ini change.
        if (iniVars.LogByDate)
        {
          var sDate = "_" + DateTime.Now.ToString("yyyy-MM-dd");
          sAux += sDate;
        }

        if (!m_lLogs.ContainsKey(sAux))
        {
          m_lLogs.Add(sAux, new LogFile(sAux, false, UseMutex, !UseMutex));
        }
        var oItem = m_lLogs[sAux];
        return oItem;
      }
      catch
      {

      }

      // Any failure above ends up here, and Log then writes nothing.
      return null;
    }

    public static void Log(string sAux, string sMessage, int iSeverity = 2)
    {
      if (iniVars.CheckIni())
        ResetLogs();

      if (iSeverity <= iniVars.Verbosity)
      {
        var lLog = GetLog(sAux);
        if (lLog != null)
          lLog.Log(sMessage, iSeverity);
      }

    }

  }

}
