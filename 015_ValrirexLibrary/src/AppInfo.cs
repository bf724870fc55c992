/*
 * Holds process-wide names for the running module, its directory, its ini file and its log. The
 * module name defaults to the executing assembly's name, and each of the other three falls back to
 * it until it is set.
 */
using System.Reflection;

namespace Valrirex.Library
{
    public static class AppInfo
    {
        static string sModuleName;
        static string sDirectoryName;
        static string sIniName;
        static string sLogName;

        static AppInfo()
        {
            sDirectoryName = null;
            sIniName = null;
            sLogName = null;
            sModuleName = Assembly.GetExecutingAssembly().GetName().Name;
        }

        public static string ModuleName
        {
            get { return sModuleName; }
            set { sModuleName = value; }
        }

        public static string DirectoryName
        {
            get
            {
                // A null backing field means "not set", so assigning null brings back the fallback
                // to ModuleName.
                if (sDirectoryName == null) return ModuleName;
                else return sDirectoryName;
            }
            set { sDirectoryName = value; }
        }

        public static string IniName
        {
            get
            {
                if (sIniName == null) return ModuleName;
                else return sIniName;
            }
            set { sIniName = value; }
        }

        public static string LogName
        {
            get
            {
                if (sLogName == null) return ModuleName;
                else return sLogName;
            }
            set { sLogName = value; }
        }



    }

}
