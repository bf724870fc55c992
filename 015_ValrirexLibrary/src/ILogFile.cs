/*
 * Declares a disposable logging contract for severity-tagged messages and exceptions, key-value
 * metadata and clearing, plus a method returning a LogFile.
 */
using System;

namespace Valrirex.Library
{

    public interface ILogFile : IDisposable
    {
        string Pattern { get; set; }

        void Log(string sMessage, int iSeverity);
        void Log(Exception e);
        void LogBit(string sMessage, int iSeverity);
        void Clear();
        void AddMetadata(string sKey, string sVal);
        void ClearMetadata();
        LogFile GetLog();

    }
}
