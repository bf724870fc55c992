using Valrirex.Library;
using System.IO;

namespace Valrirex.Library
{
  /// <summary>
  /// Logging settings read from the local ini. They are reread only when CheckIni sees the change
  /// flag set by the watcher.
  /// </summary>
  public class LoggingIniVars
  {
    IniFile m_ini;
    bool m_bIniChanged = false;
    public bool LogByInstance { get; set; }
    public bool LogByDate { get; set; }
    public int Verbosity { get; set; }
    public string Pattern { get; set; }
    public string ShowMeta { get; set; }
    public string LogDir { get; set; }

    public bool LogByInstanceDefault { get; set; }
    public bool LogByDateDefault { get; set; }

    private static FileSystemWatcher m_sw;

    public LoggingIniVars()
    {
      LogByDateDefault = true;
      LogByInstanceDefault = false;
      m_ini = new LocalIni();
      // If the watcher cannot be set up, m_sw is null, settings are read once below, and CheckIni
      // always returns false.
      try
      {
        m_sw = new FileSystemWatcher();
        m_sw.Path = m_ini.Path();
        m_sw.Filter = m_ini.Filename(false);
        m_sw.NotifyFilter = NotifyFilters.LastWrite;
        m_sw.Changed += new FileSystemEventHandler((object source, FileSystemEventArgs e) =>
        {
          // Runs on a watcher thread, so it only sets a flag. The reread happens in CheckIni on
          // the caller's thread.
          m_bIniChanged = true;
        });
        m_sw.EnableRaisingEvents = true;
      }
      catch
      {
        m_sw = null;
      }
      ReadIni();
    }

    public bool CheckIni()
    {
      if (m_bIniChanged)
      {
        ReadIni();
        m_bIniChanged = false;
        return true;
      }
      return false;
    }

    public void ReadIni()
    {
      LogByInstance = m_ini.GetLogical("Logging", "ByInstance", LogByInstanceDefault, false);
      LogByDate = m_ini.GetLogical("Logging", "ByDate", LogByDateDefault, false);
      Pattern = m_ini.GetString("Logging", "Pattern", "", false);
      ShowMeta = m_ini.GetString("Logging", "ShowMeta", "", false);
      // Defaults to 2, so without an ini entry only severities 1 and 2 are logged.
      Verbosity = m_ini.GetInt("Preferences", "VerbosityLevel", 2, false);
      LogDir = m_ini.GetString("Preferences", "LogDir", "", false);
    }
  }

}
