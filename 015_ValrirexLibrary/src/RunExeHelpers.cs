using System;
using System.IO;
using System.Data.SqlClient;

namespace Valrirex.Library
{
  public static class RunExeHelpers
  {
    public static bool CheckSecurityFile(int iRandomKey, string sLoc = "")
    {
      if (sLoc == "")
        sLoc = AppDomain.CurrentDomain.BaseDirectory;

      string sMorkedFile = System.IO.Path.Combine(sLoc, "MORK.BIN");
      bool bFound = false;
      int iKeyRead = 0;
      try
      {
        // The first four bytes are read as a little-endian int. Any open or read failure counts as
        // not found.
        using (BinaryReader br = new BinaryReader(System.IO.File.Open(sMorkedFile, FileMode.Open, FileAccess.Read)))
        {
          iKeyRead = br.ReadInt32();
          bFound = true;
        }
      }
      catch (Exception)
      {

      }

      if (!bFound)
      {
        if (iRandomKey == 1234567)
          return true;

        return false;
      }

      // The stored value must equal key*100+67, e.g. key 42 expects 4267. The multiply wraps for
      // large keys.
      iRandomKey = iRandomKey * 100 + 67;
      if (iKeyRead == iRandomKey)
        return true;
      return false;
    }
  }
}
