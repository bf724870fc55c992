using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Valrirex.Library
{
    /// <summary>
    /// Hands out one LogFile per managed thread, so threads never share a file and need no lock.
    /// Files are named &lt;aux&gt;_&lt;pid&gt;-&lt;threadId&gt;.
    /// </summary>
    public class InstanceLogFile : ILogFile, IDisposable
    {
        Dictionary<int, LogFile> m_logs;
        string m_sFileAux;
        /// <summary>
        /// Static, so all instances share one lock around their own dictionaries.
        /// </summary>
        static object m_lock = new object();
        public string Pattern { get; set; }
        /// <summary>
        /// Always false in the code shown, so only the first naming branch in GetLog runs.
        /// </summary>
        private bool m_bFullFilename = false;

        /// <summary>
        /// bClobber is accepted but not used. Per-thread files are opened without clobber, mutex or
        /// lock.
        /// </summary>
        public InstanceLogFile(string sFnameAux, bool bClobber = false)
        {
            m_logs = new Dictionary<int, LogFile>();
            m_sFileAux = sFnameAux;
            m_bFullFilename = false;
        }

        /// <summary>
        /// The instance logger should automatically manage ThreadID AND ProcessID
        /// This ensures that multiple threads from the same process get their own log file AND MULTIPLE THREADS OF THE SAME PROCESS ACROSS A NETWORK get their own log
        /// </summary>
        public LogFile GetLog()
        {
            LogFile log = null;
            try
            {
                lock (m_lock)
                {
                    // Managed thread IDs can be reused after a thread ends. A new thread may then
                    // get an old thread's LogFile and keep adding to its file.
                    int iThreadID = Thread.CurrentThread.ManagedThreadId;
                    if (m_logs.ContainsKey(iThreadID))
                    {
                        log = m_logs[iThreadID];
                    }
                    else
                    {
                        if (log == null)
                        {
                            int pid = Process.GetCurrentProcess().Id;
                            if (!m_bFullFilename)
                                log = new LogFile(m_sFileAux + "_" + pid.ToString() + "-" + iThreadID.ToString(), false, false, false);
                            else
                            {
                                var newFilename = Path.GetDirectoryName(m_sFileAux) + "\\" + Path.GetFileNameWithoutExtension(m_sFileAux);
                                log = new LogFile(newFilename + "_" + pid.ToString() + "-" + iThreadID.ToString() + Path.GetExtension(m_sFileAux), false, false, false);
                            }
                            m_logs.Add(iThreadID, log);
                        }
                    }
                } // Lock
            }
            catch (Exception ex)
            { // Should never happen, but there aren't any logs to write to.
                // The fallback log is new on every failure and is not stored in the dictionary.
                log = new LogFile(m_sFileAux + "_GetLogException", false, false, false);
                log.Log(ex.Message, 5);
            }
            return log;
        }

        public void Log(Exception e)
        {
            GetLog().Log(e);
        }

        public void Log(string sMessage, int iSeverity)
        {
            GetLog().Log(sMessage, iSeverity);
        }

        public void LogBit(string sMessage, int iSeverity)
        {
            GetLog().LogBit(sMessage, iSeverity);
        }

        /// <summary>
        /// Walks the dictionary without m_lock, so a thread calling GetLog at the same time can
        /// change it during the loop.
        /// </summary>
        public void Clear()
        {
            foreach (KeyValuePair<int, LogFile> tLog in m_logs)
                tLog.Value.Clear();
        }

        public void AddMetadata(string sKey, string sVal)
        {
            GetLog().AddMetadata(sKey, sVal);
        }

        public void ClearMetadata()
        {
            GetLog().ClearMetadata();
        }

        /// <summary>
        /// Only LogFiles holding a mutex release anything in their own Dispose. Clearing the
        /// dictionary makes later GetLog calls create new LogFiles.
        /// </summary>
        public void Dispose()
        {
            // Force disposal of all logs, even if in use.
            foreach (KeyValuePair<int, LogFile> log in m_logs)
                log.Value.Dispose();
            m_logs.Clear();
        }
    }

    /// <summary>
    /// Appends lines of the form
    /// "timestamp&lt;TAB&gt;(severity)&lt;TAB&gt;meta...&lt;TAB&gt;message" to
    /// &lt;LogDir&gt;/&lt;LogName&gt;_log_&lt;aux&gt;.txt. The file is opened and closed on every
    /// write.
    /// </summary>
    public class LogFile : ILogFile, IDisposable
    {
        private List<string> m_lBacklog;
        private readonly string m_sFilename;
        Dictionary<string, string> StaticMeta;
        public string GetFilename() { return m_sFilename; }
        public long GetFileSize() { return new FileInfo(m_sFilename).Length; }
        public string Pattern { get; set; }
        private Mutex m_mx = null;
        private object m_lock = null;
        private StringBuilder sbBits = new StringBuilder();
        /// <summary>
        /// Use filename auxilliary to instantiate log file object. 
        /// LogFile("sdslog_myParticularFilename")
        /// </summary>
        public LogFile(string sFnameAux, bool bClobber = false, bool bUseMutex = false, bool bUseLock = false)
        {
            // A single leading '_' is kept, so "abc" and "_abc" both give "..._log_abc.txt". An
            // empty aux gives "..._log.txt".
            if (sFnameAux.Length > 0 && sFnameAux[0] != '_')
                sFnameAux = "_" + sFnameAux;

            string sLogDir = Logging.iniVars.LogDir;//Might be defined in the .ini
            if (sLogDir.Length < 1)
                sLogDir = AppDomain.CurrentDomain.BaseDirectory;
            else
                Directory.CreateDirectory(sLogDir);

            m_sFilename = Path.Combine(sLogDir, AppInfo.LogName + "_log" + sFnameAux + ".txt");

            if (bClobber)
            {
                if (File.Exists(m_sFilename))
                    File.Delete(m_sFilename);
            }

            m_lBacklog = new List<string>();

            // The mutex takes priority over the lock. If opening the mutex fails, neither is used
            // and writes are not guarded.
            if (bUseMutex)
            {
                // Set the mutex name to the full filename.
                string mutexName = "Global\\" + m_sFilename.Replace("\\", "");
                if (!OpenMutex(mutexName))
                    bUseMutex = false;//Trouble Opening or creating mutex
            }
            else if(bUseLock)
            {
                m_lock = new object();
            }

            StaticMeta = new Dictionary<string, string>();
            Pattern = "";
        }

        private string FormatLine(string sMessage, int iSeverity, bool bForceMeta = false)
        {
            StringBuilder sb = new StringBuilder();

            // Use ISO 8601 formatting with milliseconds.
            sb.AppendFormat("{0}\t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            sb.AppendFormat("({0})\t", iSeverity);

            // ShowMeta "*" or "all" prints every metadata pair. Otherwise it is a comma-separated
            // list of names, and a name with no value set is skipped by the catch.
            if (bForceMeta || Logging.iniVars.ShowMeta == "*" || Logging.iniVars.ShowMeta.ToLower() == "all")
            {
                foreach (KeyValuePair<string, string> meta in StaticMeta)
                {
                    sb.AppendFormat("{0}:{1}\t", meta.Key, meta.Value);
                }
            }
            else if (Logging.iniVars.ShowMeta.Length > 0)
            {
                string[] metaList = Logging.iniVars.ShowMeta.Split(new char[] { ',' });
                foreach (string m in metaList)
                {
                    string metaName = m.TrimEnd().TrimStart();
                    try
                    {
                        sb.AppendFormat("{0}:{1}\t", metaName, StaticMeta[metaName]);
                    }
                    catch { }
                }
            }


            sb.Append(sMessage);

            return sb.ToString();
        }

        public void Log(Exception e)
        {
            LogException(e);
        }

        private void LogException(Exception e, int recursionLevel = 0)
        {
            // Level 0 is the outer exception. Inner ones are labelled with their depth. The chain
            // stops after depth 6, so a cyclic or very deep chain cannot recurse without end.
            if(recursionLevel < 1)
                Log(String.Format("Exception: {0}\n\t{1}\n\t{2}\n\t{3}", e.GetType(), e.Message, e.Source, e.TargetSite), 1);
            else
                Log(String.Format("Inner Exception({4}): {0}\n\t{1}\n\t{2}\n\t{3}", e.GetType(), e.Message, e.Source, e.TargetSite, recursionLevel), 1);

            if (e.InnerException != null)
            {
                if (recursionLevel > 5)
                    return;
                LogException(e.InnerException, recursionLevel + 1);
            }
        }

        //Queue the log append so we don't keep it open all the time.
        public void Log(string sMessage, int iSeverity)
        {
            bool bMatch = true;
            // The pattern is tested against the line with all metadata forced in, so filters can
            // match metadata even when ShowMeta hides it. The regex is rebuilt on every call.
            if (Pattern.Length > 0)
            {
                Regex regex = new Regex(Pattern, RegexOptions.IgnoreCase);
                bMatch = regex.IsMatch(FormatLine(sMessage, iSeverity, true));
            }

            if (m_mx == null && m_lock == null)//write single threaded
            {
                if (bMatch)
                    WriteLine(FormatLine(sMessage, iSeverity, false));//Tab delimits various information
            }
            else if (m_lock != null)//write single threaded
            {
                if (bMatch)
                {
                    lock (m_lock)
                    {
                        WriteLine(FormatLine(sMessage, iSeverity, false));//Tab delimits various information
                    }
                }
            }
            else if (m_mx != null)
            {
                // See if there are any backlogged entries.
                bool bBacklogged = m_lBacklog.Count > 0;

                // If this message doesn't match the pattern, and there are no backlogged messages, skip it.
                if (!bBacklogged && !bMatch)
                    return;

                // Compute an adjustment factor to use based on the backlog.

                // Use a fraction of the backlog, but no more than 5 milliseconds.
                int iAdjustment = m_lBacklog.Count / 10;

                if (iAdjustment > 5)
                    iAdjustment = 5;

                // Try to acquire the mutex.
                if (m_mx.WaitOne(iAdjustment, false))
                {
                    // Write/queue all the backlogged entries.
                    if (bBacklogged)
                    {
                        List<string> lPending = new List<string>(m_lBacklog);
                        m_lBacklog.Clear();
                        for (int i = 0; i < lPending.Count; i++)
                        {
                            WriteLine(lPending[i]);
                            if (m_lBacklog.Count > 0)
                            {
                                m_lBacklog.AddRange(lPending.GetRange(i + 1, lPending.Count - i - 1));
                                break;
                            }
                        }
                    }

                    // Write/queue the current entry.
                    if (bMatch)
                    {
                        WriteLine(FormatLine(sMessage, iSeverity, false));
                    }

                    // Release the Mutex.
                    m_mx.ReleaseMutex();
                }
                else
                {

                    // Trouble acquiring the mutex, must have been locked and in use, so queue this entry.
                    // Add it to the backlog to be output later.
                    
                    if (bMatch)
                    {
                        // Nothing runs until the next Log call, so entries left in the backlog
                        // when logging stops are never written.
                        m_lBacklog.Add(FormatLine(sMessage, iSeverity, false));
                    }
                }
            }
            
        }
        /// <summary>
        /// Gathers pieces until one ends in '\n', then logs them as one line with that newline
        /// removed and the severity of the last piece. Not allowed on logs with a lock or mutex,
        /// because sbBits is shared.
        /// </summary>
        public void LogBit(string sMessage, int iSeverity)
        {
            if (m_lock != null || m_mx != null)
                throw new Exception("LogBit can't be used with a multi-threaded log");

            if (sMessage.Length == 0)
                return;

            if (sMessage[sMessage.Length - 1] != '\n')
            {
                sbBits.Append(sMessage);
            }
            else
            {
                Log(sbBits.ToString() + sMessage.Substring(0, sMessage.Length - 1), iSeverity);
                sbBits.Clear();
            }
        }
        private void WriteLine(string sMessage)
        {
            try
            {
                FileStream fs = new FileStream(m_sFilename, FileMode.Append);
                StreamWriter log = new StreamWriter(fs);
                log.WriteLine(sMessage);
                log.Dispose();
                fs.Dispose();
            }
            catch (Exception ex)
            {
                // Backlog the error.
                m_lBacklog.Add(FormatLine(ex.ToString(), 1, false));

                // Backlog the message.
                m_lBacklog.Add(sMessage);
            }
        }

        public string ReadFile()
        {
            try
            {
                using (StreamReader sr = new StreamReader(m_sFilename))
                {
                    return sr.ReadToEnd();
                }                
            }
            catch (Exception) { }//File not found, etc
            return "";
        }

        /// <summary>
        /// Returns up to the last iBytes bytes, read as characters. For multi-byte text the count
        /// or the first character may not line up with the byte offset.
        /// </summary>
        public string TailFile(Int32 iBytes)
        {
            try
            {
                using (StreamReader sr = new StreamReader(m_sFilename))
                {
                    if (iBytes > sr.BaseStream.Length)
                        iBytes = (Int32)sr.BaseStream.Length;

                    sr.BaseStream.Seek(-iBytes, SeekOrigin.End);
                    char[] tBuffer = new char[iBytes];
                    sr.Read(tBuffer, 0, iBytes);
                    return new string(tBuffer);
                }
            }
            catch (Exception) { }//File not found, etc
            return "";
        }

        public string HeadFile(Int32 iBytes)
        {
            try
            {
                using (StreamReader sr = new StreamReader(m_sFilename))
                {
                    if (iBytes > sr.BaseStream.Length)
                        iBytes = (Int32)sr.BaseStream.Length;

                    char[] tBuffer = new char[iBytes];
                    sr.Read(tBuffer, 0, iBytes);
                    return new string(tBuffer);
                }
            }
            catch (Exception) { }//File not found, etc
            return "";
        }

        public void Clear()
        {
            try
            {
                File.Delete(m_sFilename);                
            }
            catch (Exception) { }//File not found, etc
        }

        public LogFile GetLog()
        {
            return this;
        }

        public void AddMetadata(string sKey, string sVal)
        {
            StaticMeta.Add(sKey, sVal);
        }

        public void ClearMetadata()
        {
            StaticMeta.Clear();
        }

        public void Dispose()
        {
            if (m_mx != null) // free m_mx.
                m_mx.Dispose();
        }

        /// <summary>
        /// Opens the named mutex or creates it. Returns false on any failure, putting the reason in
        /// the backlog.
        /// </summary>
        protected bool OpenMutex(string sMutexName)
        {
            bool bResult = false;
            bool bShouldCreateMutex = false, bShouldModifyACL = false;

            try
            {
                m_mx = Mutex.OpenExisting(sMutexName);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // If the mutex could not be found, then we should create a new mutex.
                bShouldCreateMutex = true;
            }
            catch (UnauthorizedAccessException)
            {
                // If we could not open the mutex with the appropriate permissions, we should try to open the mutex 
                // with the permissions we require but without altering the mutex's current ACL.

                bShouldModifyACL = true;
            }
            catch (Exception ex)
            {
                // Something bad happened. Put this in the log backlog for now.
                m_lBacklog.Add(FormatLine(string.Format("Problem opening mutex: {0}", ex.Message), 5, false));

                // Return false.
                return false;
            }

            if (bShouldCreateMutex)
            {
                // Couldn't Find Mutex
                // Create a Mutex Without Owning It And Without Desired Access
                // Initialized to False.
                // Set the mutex name to the full filename.

                try
                {
                    // The name is rebuilt from m_sFilename, not taken from sMutexName, though the
                    // constructor passes the same text.
                    m_mx = new Mutex(false, "Global\\" + m_sFilename.Replace("\\", ""));
                }
                catch (Exception ex)
                {
                    // Couldn't create the Mutex; ACL was preventing us from being able to do this.
                    m_lBacklog.Add(FormatLine(string.Format("Unable to create mutex: {0}", ex.Message), 5, false));
                    // Return false.
                    return false;
                }

                // bResult is still false here, so a newly created mutex makes the constructor set
                // bUseMutex to false, while m_mx stays set and Log still uses it.
                return bResult;
            }

            if (bShouldModifyACL)
            {
                try
                {
                    m_mx = Mutex.OpenExisting(sMutexName);
                }
                catch (UnauthorizedAccessException ex)
                {
                    // Couldn't Modify ACL; It had been explicitly denied for our user.
                    m_lBacklog.Add(FormatLine(string.Format("Unable to change permissions: {0}", ex.Message), 5, false));
                    // Return false.
                    return false;
                }
            }

            // Return true.
            return true;
        }
    }
}
