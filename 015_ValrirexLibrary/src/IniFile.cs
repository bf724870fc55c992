using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace Valrirex.Library
{
    /// <summary>
    /// Reads and writes one settings file through the Win32 profile functions. After the first
    /// failed native call it switches to line-by-line readers and writers for the rest of this
    /// instance's life.
    /// </summary>
    public class IniFile
    {
        private string m_sName;
        /// <summary>
        /// Static, so every instance in the process shares the same lock. The managed readers and
        /// writers never overlap, even when they target different files.
        /// </summary>
        private static object ProfileLocker = new object();

        public string Filename(bool bFullPath = false)
        {
            if (bFullPath)
                return m_sName;
            else
                return System.IO.Path.GetFileName(m_sName);
        }

        public string Path()
        {
            return System.IO.Path.GetDirectoryName(m_sName);
        }

        public bool Exists()
        {
            return File.Exists(m_sName);
        }

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileSection(string section, byte[] retVal, int size, string filePath);
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Starts true. It is set to false the first time a native call throws, and nothing shown
        /// sets it back to true.
        /// </summary>
        public bool UsePinvoke { get; set; } = true;


        public IniFile(string sName)
        {
            m_sName = sName;
            // Runs before any read or write, so the folder that holds the file is created up
            // front.
            Directory.CreateDirectory(Path());
        }

        /// <summary>
        /// If the stored text does not parse, the error is logged and DateTime's default value
        /// (year 1) is returned instead of sDefault.
        /// </summary>
        public DateTime GetDateTime(string sSection, string sKey, string sDefault = "", bool bWriteDefaultIfNotPresent = false)
        {
            DateTime tOut = new DateTime();
            string tmp = GetString(sSection, sKey, sDefault, bWriteDefaultIfNotPresent);
            try
            {
                tOut = DateTime.Parse(tmp);
            }
            catch (Exception ex)
            {
                Logging.Log(1, "Unable to parse date:" + ex.Message);
            }
            return tOut;
        }

        public string GetString(string sSection, string sKey, string sDefault = "", bool bWriteDefaultIfNotPresent = false)
        {
            // An empty stored value counts as missing, so "key=" in the file also yields sDefault.
            string returnValue = GetProfileString(sSection, sKey, bWriteDefaultIfNotPresent, sDefault);//If no value for key, return default
            if (returnValue == "")
                return sDefault;
            else
                return returnValue;
        }

        /// <summary>
        /// Returns true only when the native write, or after a fallback the managed writer, reports 1.
        /// </summary>
        public bool SetString(string sSection, string sKey, string sVal)
        {
            Boolean bRtn = false;
            try
            {
                if (UsePinvoke)
                    bRtn = (1 == WritePrivateProfileString(sSection, sKey, sVal, m_sName));
            }
            catch
            {
                UsePinvoke = false;
            }

            if (!UsePinvoke)
                bRtn = (1 == WritePrivateProfileStringCSharp(sSection, sKey, sVal, m_sName));

            return bRtn;
        }

        /// <summary>
        /// Plain-text passwords are returned as they are, and are also rewritten to the file in
        /// encrypted form. A stored value counts as encrypted only if it starts with the
        /// three-character "*~*" marker.
        /// </summary>
        public string GetPassword(string sSection, string sKey, string sDefault = "", bool bWriteDefaultIfNotPresent = false)
        {
            // An empty default is passed here, so when bWriteDefaultIfNotPresent is set, an empty
            // entry is written rather than sDefault.
            string returnValue = GetProfileString(sSection, sKey, bWriteDefaultIfNotPresent, "");
            if (returnValue == "")
            {
                returnValue = sDefault;
            }
            else
            {
                if (returnValue.Length < 3 || returnValue.Substring(0, 3) != "*~*")//Not encoded
                {
                    SetPassword(sSection, sKey, returnValue);//Encrypts OK and Writes
                }
                else
                {
                    // The key is built from AppInfo.ModuleName plus a fixed suffix. If the module
                    // name changes, values stored earlier will not decrypt with this key.
                    returnValue = Encryption.DecryptData(returnValue.Substring(3), AppInfo.ModuleName + "Unhandled Exception");
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Both keys are tried on an encrypted value. The secondary key wins whenever its result is
        /// not empty; otherwise the module-name key's result is used.
        /// </summary>
        public string GetPasswordWithSecondKey(string sSection, string sKey, string sSecondaryEncryptionKey, string sDefault = "", bool bWriteDefaultIfNotPresent = false)
        {
            string returnValue = GetProfileString(sSection, sKey, bWriteDefaultIfNotPresent, "");
            if (returnValue == "")
            {
                returnValue = sDefault;
            }
            else
            {
                if (returnValue.Length < 3 || returnValue.Substring(0, 3) != "*~*")//Not encoded
                {
                    SetPassword(sSection, sKey, returnValue);//Encrypts OK and Writes
                }
                else
                {
                    // This decryption runs even when the secondary key succeeds, so both calls
                    // always happen.
                    string lastChanceDecrypted = Encryption.DecryptData(returnValue.Substring(3), AppInfo.ModuleName + "Unhandled Exception");
                    string decrypted = Encryption.DecryptData(returnValue.Substring(3), sSecondaryEncryptionKey);
                    if (decrypted != "")
                        returnValue = decrypted;
                    else
                        returnValue = lastChanceDecrypted;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// An empty value is never written, and the entry already in the file is left unchanged.
        /// Callers get true in that case.
        /// </summary>
        public bool SetPassword(string sSection, string sKey, string sVal)
        {
            if (sVal == "")
                return true;

            string encVal = "";
            // The "*~*" prefix is what GetPassword checks to tell an encrypted value from a plain
            // one.
            encVal = "*~*" + Encryption.EncryptData(sVal, AppInfo.ModuleName + "Unhandled Exception");

            Boolean bRtn = false;
            try
            {
                if (UsePinvoke)
                    bRtn = (1 == WritePrivateProfileString(sSection, sKey, encVal, m_sName));
            }
            catch
            {
                UsePinvoke = false;
            }

            if (!UsePinvoke)
                bRtn = (1 == WritePrivateProfileStringCSharp(sSection, sKey, encVal, m_sName));

            return bRtn;
        }

        public T GetValue<T>(string sSection, string sKey, T defaultValue = default(T), bool bWriteDefaultIfNotPresent = false)
        {
            // A null reference-type default is passed on as null. The text is converted to T by
            // Convert.ChangeType.
            string sVal = GetString(sSection, sKey, defaultValue?.ToString(), false);
            return (T)Convert.ChangeType(sVal, typeof(T));
        }

        public int GetInt(string sSection, string sKey, int iDefault = 0, bool bWriteDefaultIfNotPresent = false)
        {
            string sVal = GetProfileString(sSection, sKey, bWriteDefaultIfNotPresent, iDefault.ToString());
            try
            {
                // Parsing as a double first accepts values like "3.7", which Convert then rounds
                // to 4. Values out of Int32 range, or text that does not parse, fall back to
                // iDefault.
                return Convert.ToInt32(Double.Parse(sVal));
            }
            catch (Exception)
            {
            }
            return iDefault;
        }

        public Int64 GetInt64(string sSection, string sKey, Int64 iDefault = 0, bool bWriteDefaultIfNotPresent = false)
        {
            string sVal = GetProfileString(sSection, sKey, bWriteDefaultIfNotPresent, iDefault.ToString());
            try
            {
                // Same double route as GetInt, so "1e3" gives 1000. Because a double is used,
                // integers above 2^53 may lose precision.
                return Convert.ToInt64(Double.Parse(sVal));
            }
            catch (Exception)
            {
            }
            return iDefault;
        }

        public double GetDouble(string sSection, string sKey, double dDefault = 0.0, bool bWriteDefaultIfNotPresent = false)
        {
            // Double.Parse uses the current culture, so a file written under one decimal separator
            // may fall back to dDefault under another.
            string sVal = GetProfileString(sSection, sKey, bWriteDefaultIfNotPresent, dDefault.ToString());
            try
            {
                return Double.Parse(sVal);
            }
            catch (Exception)
            {
            }
            return dDefault;
        }

        public Boolean GetLogical(string sSection, string sKey, Boolean bDefault = false, bool bWriteDefaultIfNotPresent = false)
        {
            // The default is first turned into "True"/"False" so it can be written to the file. A
            // missing key returns an empty string and ends at bDefault.
            string sVal = GetProfileString(sSection, sKey, bWriteDefaultIfNotPresent, bDefault.ToString()).ToUpper();

            if (sVal != "")
            {
                // Matching is case-insensitive through ToUpper. Any other word, such as "Y", falls
                // through to bDefault.
                if (sVal == "TRUE" || sVal == "ON" || sVal == "YES" || sVal == "1")
                    return true;
                else if (sVal == "FALSE" || sVal == "OFF" || sVal == "NO" || sVal == "0")
                    return false;
            }

            return bDefault;
        }

        //m_sName is the path to the INI file to read/write from. Include the name, extension optional
        private string GetProfileString(string sSection, string sKey, Boolean bWriteDefaultIfNotPresent = false, string sDefault = "")
        {
            Boolean bFound;
            // bFound is false only when the key is truly absent. A key that exists with an empty
            // value counts as found and is not overwritten.
            string retVal = GetProfileStringSub(sSection, sKey, out bFound);
            if (bWriteDefaultIfNotPresent && !bFound)
                SetString(sSection, sKey, sDefault);

            return retVal;
        }

        private string GetProfileStringSub(string sSection, string sKey, out bool bFound)
        {
            bFound = false;
            try
            {
                if (UsePinvoke)
                {
                    bFound = true;
                    // For more info: http://pinvoke.net/default.aspx/kernel32/GetPrivateProfileString.html
                    StringBuilder tStrRetVal = new StringBuilder(255);
                    // The buffer starts at 255 characters and grows by 4x: 255, 1020, 4080, and so
                    // on. The loop stops once the capacity passes 255*4096, so longer values come
                    // back cut off.
                    while (tStrRetVal.Capacity <= (255 * 4096)) // Capacity limited to about 1MB
                    {
                        // This sentinel is passed as the default. Getting it back is the only way
                        // to tell "key absent" from "key empty" through the Win32 call.
                        string DV = "*-;;-*NULL*-;;-*";
                        // GetPrivateProfileString returns 0 when key is not found, or file doesn't exist.
                        Object retval = GetPrivateProfileString(sSection, sKey, DV, tStrRetVal, tStrRetVal.Capacity, m_sName);
                        if (tStrRetVal.ToString() == DV)
                        {
                            bFound = false;
                            return "";
                        }
                        // nSize returned is length of string or another value, if buffer is too small
                        if (retval != null && (int)retval < tStrRetVal.Capacity - 1)
                            break;
                        // strRetVal was/is too small; Quadruple it and try again
                        tStrRetVal.Capacity *= 4;
                    }//Loop
                    return tStrRetVal.ToString();
                }
            }
            catch
            {
                UsePinvoke = false; //Windows hasn't changed much in 20 years, so this only happens when we're not in windows
            }

            StringBuilder sb = new StringBuilder();//Very hard to get dynamic length right, this will just get the value into a string.Use iSize=255 and hopefully the C# array class is good at dynamic allocation
            // The managed reader returns -1 both when the key is absent and when the file cannot
            // be read.
            bFound = !(-1 == GetPrivateProfileStringCSharp(sSection, sKey, "", sb, m_sName));
            return sb.ToString();
        }

        private byte[] GetProfileSectionBytesPinvoke(string sSection, out int iRead)
        {
            // Starts at 1020 bytes and grows by 4x while the result fills the buffer. This byte
            // buffer holds ANSI text, and a returned length of size-2 or more means the section
            // did not fit.
            int iSize = 255 * 4; // Maybe too small; quadrupled often
                                 // For more info: http://pinvoke.net/default.aspx/kernel32/GetPrivateProfileString.html
            iRead = 0;
            byte[] tBrtRetVal = null;
            while (iSize <= (255 * 4096)) // Capacity limited to about 1MB
            {
                tBrtRetVal = new byte[iSize];
                // GetPrivateProfileSection returns 0 when section is not found, or file doesn't exist.
                iRead = GetPrivateProfileSection(sSection, tBrtRetVal, iSize, m_sName);
                if (iRead < iSize - 2) // nSize returned is length of string, or size-2 if buffer is too small
                    break;
                // strRetVal was/is too small; Quadruple it and try again
                iSize *= 4;
            }//While
            // The whole buffer is returned, not just iRead bytes. Callers walk every byte, and
            // trailing zero bytes act only as empty separators.
            return tBrtRetVal;
        }

        /// <summary>
        /// Despite its name, this returns the key names inside sSection: the text of each entry up
        /// to its first '='. Empty entries are skipped.
        /// </summary>
        public string[] GetSectionNames(string sSection)
        {
            Int32 iRead;
            byte[] tBuff = GetProfileSectionBytes(sSection, out iRead);
            List<string> tList = new List<string>();
            StringBuilder tSb = new StringBuilder();
            bool bReachedValues = false;

            for (int i = 0; i < tBuff.Length; i++)
            {
                try
                {
                    // Bytes are decoded one at a time as code page 1252. On .NET Core this code
                    // page needs the code-pages encoding provider registered, or GetEncoding
                    // throws and each byte is skipped by the catch.
                    char[] tChars = Encoding.GetEncoding(1252).GetChars(tBuff, i, 1);
                    if (tChars[0] == 0)//Next Item needed
                    {
                        if (tSb.Length > 0)
                            tList.Add(tSb.ToString());
                        tSb.Clear();
                        bReachedValues = false;
                    }
                    else if (tChars[0] == '=')//Value Found
                        bReachedValues = true;
                    else if (!bReachedValues)
                        tSb.Append(tChars);
                }
                catch { continue; }
            }
            return tList.ToArray();
        }

        /// <summary>
        /// Reads the raw file, not through the Win32 call. Any line starting with '[' becomes a
        /// name with all brackets removed. The HashSet drops exact duplicates, and an unreadable
        /// file gives an empty list.
        /// </summary>
        public List<string> GetAllSectionNames()
        {
            List<string> l = new List<string>();
            try
            {
                HashSet<string> names = new HashSet<string>();
                lock (ProfileLocker)
                {
                    // Read the file manually.
                    using (StreamReader streamReader = new StreamReader(m_sName))
                    {
                        // Read file while stream is not at end.
                        string line = null;
                        while ((line = streamReader.ReadLine()) != null)
                        {
                            if (line.Length > 0)
                            {
                                if (line.ElementAt(0) == '[')
                                    names.Add(line.Replace("[", "").Replace("]", ""));
                            }
                        }
                    }
                } // Locker

                foreach (String s in names)
                    l.Add(s);
            }
            catch { }
            return l;
        }

        /// <summary>
        /// Builds key/value pairs from entries of the form key=value. The first occurrence of a key
        /// wins, and keys starting with ';' are treated as comments and left out.
        /// </summary>
        public Dictionary<string, string> GetSectionStringDictionary(string sSection)
        {
            Int32 iRead;
            byte[] tBuff = GetProfileSectionBytes(sSection, out iRead);
            Dictionary<string, string> tDic = new Dictionary<string, string>();
            StringBuilder tSb = new StringBuilder();

            for (int i = 0; i < tBuff.Length; i++)
            {
                try
                {
                    char[] tChars = Encoding.GetEncoding(1252).GetChars(tBuff, i, 1);
                    if (tChars[0] == 0)//Next Item
                    {
                        // Split on the first '=' only, so a value that itself contains '=' is kept
                        // whole.
                        var results = tSb.ToString().Split(new[] { '=' }, 2);
                        // The duplicate check uses the untrimmed key while the dictionary is
                        // filled with the trimmed one. "a =1" followed by "a=2" therefore makes
                        // Add throw, and that entry is dropped by the catch.
                        if (results.Length > 1 && !tDic.ContainsKey(results[0]) && results[0].Length > 0)
                        {
                            string k = results[0].Trim();
                            if (k.Length > 0 && k[0] != ';')
                            {
                                tDic.Add(k, results[1].Trim());
                            }
                        }
                        tSb.Clear();
                    }
                    else
                        tSb.Append(tChars);
                }
                catch { continue; }
            }
            return tDic;
        }

        private static int GetPrivateProfileStringCSharp(string section, string key, string def, StringBuilder retVal, string filePath)
        {
            try
            {
                lock (ProfileLocker)
                {
                    bool bFound = false;
                    string sSearchLine1 = "[" + section + "]";
                    string sSearchLine2 = key + "=";

                    retVal.Clear();

                    string line;
                    bool bLookingForValue = false;
                    // Read the file manually.
                    using (StreamReader streamReader = new StreamReader(filePath))
                    {
                        // Read file while stream is not at end.
                        while ((line = streamReader.ReadLine()) != null)
                        {
                            //We found a new section, but we're through the old. break
                            if (bLookingForValue && line.Length > 0)
                            {
                                // The search stops at the next section header once the wanted
                                // section has been entered. A key that appears in a later section
                                // is never matched.
                                if (line.ElementAt(0) == '[')
                                {
                                    break;
                                }
                            }

                            //Found the section, start looking for the value
                            if (line.Equals(sSearchLine1, StringComparison.InvariantCultureIgnoreCase))
                                bLookingForValue = true;

                            if (bLookingForValue)
                            {
                                if (0 == line.IndexOf(sSearchLine2, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    bFound = true;
                                    retVal.Append(line.Substring(sSearchLine2.Length).TrimEnd());
                                    return (line.Length - sSearchLine2.Length);
                                }
                            }
                        }
                    }
    
                    retVal.Append(def);
                    if (!bFound)
                        return -1;
                    return def.Length;
                } // Locker
            }
            catch { }
            return -1;
        }

        /// <summary>
        /// The native reader is tried first. If it throws, UsePinvoke is cleared and this call and
        /// every later one use the managed reader.
        /// </summary>
        private byte[] GetProfileSectionBytes(string section, out int iRead)
        {
            try
            {
                if (UsePinvoke)
                    return GetProfileSectionBytesPinvoke(section, out iRead);
            }
            catch
            {
                UsePinvoke = false;
            }//Drop to non-pinvoke

            return GetProfileSectionBytesCSharp(section, out iRead);
        }

        private byte[] GetProfileSectionBytesCSharp(string section, out int iRead)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                lock (ProfileLocker)
                {
                    string sSearchLine1 = "[" + section + "]";

                    string line;
                    bool bLookingForValue = false;
                    // Read the file manually.
                    using (StreamReader streamReader = new StreamReader(m_sName))
                    {
                        // Read file while stream is not at end.
                        while ((line = streamReader.ReadLine()) != null)
                        {
                            //We found a new section, but we're through the old. break
                            if (bLookingForValue && line.Length > 0)
                            {
                                if (line.ElementAt(0) == '[')
                                {
                                    break;
                                }
                            }

                            //Found the section, start building buffer
                            if (line.Equals(sSearchLine1, StringComparison.InvariantCultureIgnoreCase))
                                bLookingForValue = true;
                            else
                            {
                                // Each line of the section, comments and blank lines included, is
                                // ended with a '\0'. This copies the layout the Win32 call
                                // produces, so the parsers above work on either source.
                                if (bLookingForValue)
                                    sb.Append(line + "\0");
                            }
                        }
                    }
                } // Lock
            }
            catch { }//File not found, etc
            // iRead is a character count, and it equals the byte count only because code page 1252
            // uses one byte per character.
            iRead = sb.Length;
            return Encoding.GetEncoding(1252).GetBytes(sb.ToString());
        }

        /// <summary>
        /// Replaces the whole file. The tmp-then-move order means readers see the old file or the
        /// new one, never a half-written one. It returns false when the write failed.
        /// </summary>
        public bool Write(string sNew)
        {
            try
            {
                lock (ProfileLocker)
                {
                    //Writing is a 3 step process, in an effort to prevent db or other inis from reading invalid information   
                    //1. Write to .tmp
                    using (FileStream fs = new FileStream(m_sName + ".tmp", FileMode.Create))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.Write(sNew);
                        }
                    }
                    //2. Delete active file
                    File.Delete(m_sName);

                    //3. Move temp to active
                    File.Move(m_sName + ".tmp", m_sName);
                } // Lock
            }
            catch { return false; }//File not found, etc                
            return true;
        }

        public string Read()
        {
            try
            {
                lock (ProfileLocker)
                {
                    using (StreamReader sr = new StreamReader(m_sName))
                    {
                        return sr.ReadToEnd();
                    }
                } // Lock
            }
            catch { }//File not found, etc                
            return "";
        }

        /// <summary>
        /// Copies the file line by line into a .tmp file. An existing "key=" line in the section is
        /// replaced, a missing key is added at the end of its section, and a missing section is
        /// added at the end of the file.
        /// </summary>
        private static int WritePrivateProfileStringCSharp(string section, string key, string val, string filePath)
        {
            string line;
            try
            {
                lock (ProfileLocker)
                {

                    // StreamReader throws on a missing file, so an empty one is created first to
                    // let the copy loop run.
                    if (!File.Exists(filePath))//Create an empty file
                        File.Create(filePath).Close();

                    // create the section to search for
                    string sSearchLine1 = "[" + section + "]";
                    string sSearchLine2 = key + "=";
                    bool bIsSection = false;
                    bool bValueWritten = false;
                    // Read the file manually.
                    using (StreamReader streamReader = new StreamReader(filePath))
                    {
                        // next manually save the file as we manipulate it. Code writes to tmpFile and moves it over the original file on
                        // disk by using File.Move method.
                        using (FileStream fts = new FileStream(filePath + ".tmp", FileMode.Create))
                        {
                            using (StreamWriter streamWriter = new StreamWriter(fts))
                            {
                                // Read file while stream is not at end.
                                while ((line = streamReader.ReadLine()) != null)
                                {
                                    bool bWritten = false;
                                    if (line.Length > 0)
                                    {
                                        if (line[0] == '[')//A new section found, writing/appending in last section, if found
                                        {
                                            // Leaving the wanted section without having seen the
                                            // key: the new entry goes just before the next header,
                                            // keeping it inside its own section.
                                            if (bIsSection) {
                                                bIsSection = false;
                                                if (!bValueWritten)
                                                {
                                                    streamWriter.WriteLine(string.Format("{0}{1}", sSearchLine2, val));
                                                    bValueWritten = true;
                                                }
                                            }
                                            if (line.Equals(sSearchLine1, StringComparison.InvariantCultureIgnoreCase))
                                                bIsSection = true;//Section Name Found, look for the key for this section
                                        }

                                        if (bIsSection)//We need to find the value for the key in this section, in case it exists.
                                        {
                                            if (line.IndexOf(sSearchLine2, StringComparison.InvariantCultureIgnoreCase) == 0)
                                            {
                                                streamWriter.WriteLine(string.Format("{0}{1}", sSearchLine2, val));//Write val instead of reading it
                                                bValueWritten = true;
                                                bWritten = true;
                                            }
                                        }
                                    }
                                    // Every line except the one replaced is copied unchanged,
                                    // including comments and blank lines.
                                    if (!bWritten)
                                        streamWriter.WriteLine(line);
                                }

                                if (!bValueWritten)
                                {
                                    // Reaching the end while still inside the section means it was
                                    // the last one, so only the key line is added. Otherwise the
                                    // header is written too.
                                    if (!bIsSection)
                                        streamWriter.WriteLine(sSearchLine1);
                                    streamWriter.WriteLine(string.Format("{0}{1}", sSearchLine2, val));
                                }
                            }
                        }
                    }
                    //Writing is a 3 step process, in an effort to prevent db or other inis from reading invalid information   
                    //1. Write to .tmp
                    //2. Delete active file
                    File.Delete(filePath);
                    //3. Move temp to active
                    File.Move(filePath + ".tmp", filePath);
                } // Locker
                return 1;
            }
            catch (Exception ex) {
                Logging.Log(1, "Error writing profile string: " + ex.Message);
            }
            // A failed write returns 0, which SetString and SetPassword read as failure.
            return 0;
        }

    }

    public class SystemIni : IniFile
    {
        /// <summary>
        /// The file name comes from AppInfo.IniName plus "_system.ini", inside
        /// the program's folder.
        /// </summary>
        public SystemIni()
            : base(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppInfo.IniName + "_system.ini")) { }
    }

    public class LocalIni : IniFile
    {
        public LocalIni()
            : base(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppInfo.IniName + ".ini")) { }
    }
}
