using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Security.AccessControl;
using Valrirex.Library.GateService;

namespace Valrirex.Library
{
    /// <summary>
    /// This static class is used as a set of extension methods to parse database typed columns (those values in "select" statements in SqlDataReader objects)
    /// into variables of the right .NET Framework variables and types.
    /// Users of these methods don't need to worry about DBNulls and variable type cast errors.
    /// </summary>
    public static class SqlDataReaderExtensions
    {
        /// <summary>
        /// Extension method for IDataReader to extract a record cell into a typed variables
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="sField">The name of the field to parse into the return variable and type</param>
        /// <param name="iDef">Default value to return if there is an exception or if the field value is null or DBNull</param>
        public static Int16 GetInt16(this IDataReader sdr, string sField, Int16 iDef = 0)
        {
            // Every reader below follows the same rule. A missing column name, a null or DBNull
            // cell, a value Convert cannot turn into the type, or one out of range (40000 into
            // Int16, for example) all return the default instead of throwing. A caller cannot tell
            // a stored value equal to the default from a failure.
            Int16 iReturn = iDef;
            try
            {
                var v = sdr[sField];
                if (v != null && !(v is DBNull)) iReturn = Convert.ToInt16(v);
            }
            catch { /* eat the exception */ }
            return iReturn;
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell into a typed variables
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="iIndex">The index number of the column in the record to parse into the return variable and type</param>
        /// <param name="iDef">Default value to return if there is an exception or if the field value is null or DBNull</param>
        public static Int16 ReadInt16(this IDataReader sdr, int iIndex, Int16 iDef = 0)
        {
            // Same rules as GetInt16, but by column ordinal. An ordinal past the last column
            // throws inside the try and returns the default.
            Int16 iReturn = iDef;
            try
            {
                var v = sdr.GetValue(iIndex);
                if (v != null && !(v is DBNull)) iReturn = Convert.ToInt16(v);
            }
            catch { /* eat the exception */ }
            return iReturn;
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell into a typed variables
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="sField">The name of the field to parse into the return variable and type</param>
        /// <param name="iDef">Default value to return if there is an exception or if the field value is null or DBNull</param>
        public static Int32 GetInt32(this IDataReader sdr, string sField, int iDef = 0)
        {
            // String cells holding digits convert too, so a varchar "12" becomes 12, while "12.5"
            // or "" fall back to iDef.
            Int32 iReturn = iDef;
            try
            {
                var v = sdr[sField];
                if (v != null && !(v is DBNull)) iReturn = Convert.ToInt32(v);
            }
            catch { /* eat the exception */ }
            return iReturn;
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell into a typed variables
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="iIndex">The index number of the column in the record to parse into the return variable and type</param>
        /// <param name="iDef">Default value to return if there is an exception or if the field value is null or DBNull</param>
        public static Int32 ReadInt32(this IDataReader sdr, int iIndex, int iDef = 0)
        {
            Int32 iReturn = iDef;
            try
            {
                var v = sdr.GetValue(iIndex);
                if (v != null && !(v is DBNull)) iReturn = Convert.ToInt32(v);
            }
            catch { /* eat the exception */ }
            return iReturn;
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell into a typed variables
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="sField">The name of the field to parse into the return variable and type</param>
        /// <param name="iDef">Default value to return if there is an exception or if the field value is null or DBNull</param>
        public static Int64 GetInt64(this IDataReader sdr, string sField, Int64 iDef = 0)
        {
            // A decimal cell with a fractional part is rounded to the nearest whole number by
            // Convert.ToInt64, not truncated.
            Int64 iReturn = iDef;
            try
            {
                var v = sdr[sField];
                if (v != null && !(v is DBNull)) iReturn = Convert.ToInt64(v);
            }
            catch { /* eat the exception */ }
            return iReturn;
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell into a typed variables
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="iIndex">The index number of the column in the record to parse into the return variable and type</param>
        /// <param name="iDef">Default value to return if there is an exception or if the field value is null or DBNull</param>
        public static Int64 ReadInt64(this IDataReader sdr, int iIndex, Int64 iDef = 0)
        {
            Int64 iReturn = iDef;
            try
            {
                var v = sdr.GetValue(iIndex);
                if (v != null && !(v is DBNull)) iReturn = Convert.ToInt64(v);
            }
            catch { /* eat the exception */ }
            return iReturn;
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell into a typed variables
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="sField">The name of the field to parse into the return variable and type</param>
        /// <param name="dDef">Default value to return if there is an exception or if the field value is null or DBNull</param>
        public static double GetDouble(this IDataReader sdr, string sField, double dDef = 0)
        {
            // A string cell is parsed with the current culture, so its decimal separator must
            // match that culture or dDef is returned.
            double dReturn = dDef;
            try
            {
                var v = sdr[sField];
                if (v != null && !(v is DBNull)) dReturn = Convert.ToDouble(v);
            }
            catch { /* eat the exception */ }
            return dReturn;
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell into a typed variables
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="sField">The name of the field to parse into the return variable and type</param>
        /// <param name="dDef">Default value to return if there is an exception or if the field value is null or DBNull</param>
        public static decimal GetDecimal(this IDataReader sdr, string sField, decimal dDef = 0)
        {
            decimal dReturn = dDef;
            try
            {
                var v = sdr[sField];
                if (v != null && !(v is DBNull)) dReturn = Convert.ToDecimal(v);
            }
            catch { /* eat the exception */ }
            return dReturn;
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell into a typed variables
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="iIndex">The index number of the column in the record to parse into the return variable and type</param>
        /// <param name="dDef">Default value to return if there is an exception or if the field value is null or DBNull</param>
        public static double ReadDouble(this IDataReader sdr, int iIndex, double dDef = 0)
        {
            double dReturn = dDef;
            try
            {
                var v = sdr.GetValue(iIndex);
                if (v != null && !(v is DBNull)) dReturn = Convert.ToDouble(v);
            }
            catch { /* eat the exception */ }
            return dReturn;
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell into a typed variables
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="sField">The name of the field to parse into the return variable and type</param>
        /// <param name="sDef">Default value to return if there is an exception or if the field value is null or DBNull</param>
        public static string GetString(this IDataReader sdr, string sField, string sDef = "")
        {
            string sReturn = sDef;
            try
            {
                var v = sdr[sField];
                // A cell holding only spaces comes back as "", not as sDef, because the default is
                // used only for null, DBNull or a failed conversion.
                if (v != null && !(v is DBNull)) sReturn = Convert.ToString(v).TrimEnd();        //  we should always do TrimEnd() for this, there is no use case where we wouldn't want to
            }
            catch { /* eat the exception */ }
            return sReturn;
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell into a typed variables
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="iIndex">The index number of the column in the record to parse into the return variable and type</param>
        /// <param name="sDef">Default value to return if there is an exception or if the field value is null or DBNull</param>
        public static string ReadString(this IDataReader sdr, int iIndex, string sDef = "")
        {
            string sReturn = sDef;
            try
            {
                var v = sdr.GetValue(iIndex);
                if (v != null && !(v is DBNull)) sReturn = Convert.ToString(v).TrimEnd();        //  we should always do TrimEnd() for this, there is no use case where we wouldn't want to
            }
            catch { /* eat the exception */ }
            return sReturn;
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell of binary data type into a string containing the original binary formatted as a Base64 encoded string
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="sField">The name of the field to parse into the return variable and type</param>
        public static string GetBinaryDataInBase64(this IDataReader sdr, string sField)
        {
            // A non-binary cell fails the byte[] cast and gives "", as does a null cell. An empty
            // binary also encodes to "", so callers cannot tell these cases apart.
            try
            {
                var v = sdr[sField];
                if (v != null && !(v is DBNull))
                {
                    byte[] b = (byte[])v;
                    return System.Convert.ToBase64String(b);
                }
            }
            catch { /* eat the exception */ }
            return "";
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell of binary data type into a byte array
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="sField">The name of the field to parse into the return variable and type</param>
        public static byte[] GetBinaryDataRaw(this IDataReader sdr, string sField)
        {
            // Returns null for a missing column, a DBNull or a non-binary cell, so callers must
            // check for null before using the array.
            try
            {
                var v = sdr[sField];
                if (v != null && !(v is DBNull))
                {
                    byte[] b = (byte[])v;
                    return b;
                }
            }
            catch { /* eat the exception */ }
            return null;
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell into a typed variables
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="sField">The name of the field to parse into the return variable and type</param>
        /// <param name="dtDef">Default value to return if there is an exception or if the field value is null or DBNull</param>
        public static DateTime GetDateTime(this IDataReader sdr, string sField, DateTime dtDef = new DateTime())
        {
            // The default new DateTime() is DateTime.MinValue, not SqlDateInfo.MinDate. Callers
            // that compare against SqlDateInfo.MinDate should pass that value as dtDef.
            DateTime dtReturn = dtDef;
            try
            {
                var v = sdr[sField];
                if (v != null && !(v is DBNull)) dtReturn = Convert.ToDateTime(v);
            }
            catch { /* eat the exception */ }
            return dtReturn;
        }
        /// <summary>
        /// Extension method for IDataReader to extract a record cell into a typed variables
        /// </summary>
        /// <param name="sdr">this param is "this" pointer to the instance of the IDataReader for C# extension methods</param>
        /// <param name="sField">The name of the field to parse into the return variable and type</param>
        public static bool GetBoolean(this IDataReader sdr, string sField)
        {
            // There is no default parameter, so anything unreadable gives false. Numeric cells map
            // nonzero to true. String cells must read "True" or "False" in any case, so "1" or "Y"
            // give false.
            bool bReturn = false;
            try
            {
                var v = sdr[sField];
                if (v != null && !(v is DBNull)) bReturn = Convert.ToBoolean(v);
            }
            catch { /* eat the exception */ }
            return bReturn;
        }

    }
}


namespace Valrirex.Library.GateService
{
    /// <summary>
    /// This class is responsible for parsing a special cipher generated by Passflow for the bartype and barcode setting of the PassTypeDef row for a sales program.
    /// The cipher contains functions, string literals and field names that are evaluated, at run time, against the pass lookup record of the pass being scanned.
    /// Field names are substituted with the values from the lookup record, functions are evaluated and the parts joined with '+' are concatenated.
    /// Finally, after all substitutions are done, the resulting string is returned to the calling method.
    /// </summary>
    public class BarcodeParser
    {
        public BarcodeParser()
        {

        }
        /// <summary>
        /// Main routine to loop to process the fields and functions
        /// </summary>
        /// <param name="Input">The value of the layout input parameter assigned to the method at runtime</param>
        /// <param name="sdr">The SqlDataReader record with the Pass lookup values. The method will search for fields to substitute</param>
        /// <returns>The resulting string from the evaluation and processing of the fields and functions</returns>
        public string Process(string Input, IDataReader sdr)
        {
            // Evaluation runs in two phases. First every function call is replaced by its result.
            // Then the remaining text is split on '+' and each part is resolved as a quoted
            // literal or a column name. Example: with column pass_no holding "42",
            // "pad0(pass_no,6)+'X'" becomes "000042+'X'" and then "000042X".
            string input = Input;
            // The loop stops only when no '(' remains, and each pass rewrites the leftmost call.
            try
            {
                while (ParseFunction(ref input, sdr)) ;
                // Splitting happens on every '+', so a function result containing '+' is broken
                // into separate parts here.
                string[] parted = input.Split('+');
                StringBuilder sbResult = new StringBuilder();
                foreach (var part in parted)
                {
                    string subpart = part;
                    // A part that is neither a literal nor a known column is kept as written.
                    ParseLiteralOrField(ref subpart, sdr);
                    sbResult.Append(subpart);
                }
                input = sbResult.ToString();
            }
            catch { /* eat the exception */ }
            // All spaces are removed, including those inside column values and literals. On an
            // exception, the partly rewritten text is returned with the same stripping.
            return input.Replace(" ", "");
        }
        /// <summary>
        /// Used for processing of the functions enclosed in parenthesis. Functions here are operator style, but parameterized
        /// </summary>
        /// <param name="Input">The final formatted string for output from the method. The method will apply the computed function result into this char buffer return to the calling method</param>
        /// <param name="sdr">SqlDataReader with pass field data. This is used for lookups and substitutions</param>
        /// <returns>True if a function was found and evaluated</returns>
        private bool ParseFunction(ref string Input, IDataReader sdr)
        {
            string sFunc = "";
            List<string> sArgs;
            int iEnd;
            int x = GetNextFunction(Input, out sFunc, out sArgs, out iEnd);
            // x is 0 when the call starts the text. iEnd stays 0 only when no '(' was found.
            if (x >= 0 && iEnd > 0)
            {
                string sout = "";
                try
                {
                // Function names match case-insensitively. Any error inside a function leaves sout
                // empty, so the call is replaced by nothing rather than ending the whole barcode.
                if (sFunc.ToLower() == "encrypt_number" || sFunc.ToLower() == "enc")
                {
                    string sarg1 = "";
                    if (sArgs.Count > 0) sarg1 = sArgs[0];
                    ParseAny(ref sarg1, sdr);
                    // The first argument must resolve to a whole number. A non-numeric value
                    // throws, and the call becomes empty.
                    sout = (Functions.EncryptNumber(Convert.ToInt64(sarg1), 38));
                }
                else if (sFunc.ToLower() == "substr")
                {
                    if (sArgs.Count > 1)
                    {
                        string sarg1 = "";
                        sarg1 = sArgs[0];
                        ParseAny(ref sarg1, sdr);
                        int iBegin = 0;
                        // With fewer than two arguments the call becomes empty. A start or length
                        // that is not a number parses as 0. Substring throws when start plus
                        // length passes the end, which also empties the call. Example:
                        // substr('ABCDEF',1,3) gives "BCD".
                        int.TryParse(sArgs[1], out iBegin);
                        if (sArgs.Count > 2)
                        {
                            int iLen = 0;
                            int.TryParse(sArgs[2], out iLen);
                            sout = sarg1.Substring(iBegin, iLen);
                        }
                        else
                        {
                            sout = sarg1.Substring(iBegin);
                        }
                    }
                }
                else if (sFunc.ToLower() == "pad0")
                {
                    if (sArgs.Count > 1)
                    {
                        string sarg1 = "";
                        sarg1 = sArgs[0];
                        int iSize = 0;
                        int.TryParse(sArgs[1], out iSize);
                        
                        ParseAny(ref sarg1, sdr);       //  pad the value that comes out of the database, not the field name

                        // Zeros are added until the total length reaches iSize. A value already
                        // that long or longer is left as is. Example: "42" with size 6 gives
                        // "000042".
                        StringBuilder sbpad = new StringBuilder();
                        while (sbpad.Length + sarg1.Length < iSize) sbpad.Append("0");
                        sout = sbpad.ToString() + sarg1;
                    }
                }
                else if (sFunc.ToLower() == "trimright")
                {
                    if (sArgs.Count > 1)
                    {
                        string sarg1 = "";
                        sarg1 = sArgs[0];
                        ParseAny(ref sarg1, sdr);
                        int iTrimSize = 0;
                        int.TryParse(sArgs[1], out iTrimSize);
                        // This drops the last iTrimSize characters, so "ABCDEF" with 2 gives
                        // "ABCD". A count larger than the length throws, and the call becomes
                        // empty.
                        sout = sarg1.Substring(0, sarg1.Length - iTrimSize);
                    }
                }
                else if (sFunc.ToLower() == "ifempty")
                {
                    sout = "";
                    if (sArgs.Count > 2)
                    {
                        // Only the test argument is resolved here. The chosen branch is spliced in
                        // as written, so at the top level a quoted value or column name in it is
                        // resolved later, when Process splits on '+'. An unknown column name is
                        // kept as its own text, so it never tests as empty.
                        string sarg0 = sArgs[0];
                        ParseLiteralOrField(ref sarg0, sdr);
                        if (sarg0 == "") sout = sArgs[1]; else sout = sArgs[2];
                    }
                }
                else if (sFunc.ToLower() == "ifzero")
                {
                    sout = "";
                    if (sArgs.Count > 2)
                    {
                        string sarg0 = sArgs[0];
                        ParseLiteralOrField(ref sarg0, sdr);
                        long iVal = 0;
                        // A value that is not a whole number counts as zero, so text or an empty
                        // column takes the first branch.
                        long.TryParse(sarg0, out iVal);
                        if (iVal == 0) sout = sArgs[1]; else sout = sArgs[2];
                    }
                }
                else if (sFunc.ToLower() == "ifaccess")
                {
                    sout = "";
                    // This relies on the PassTable column that GetBarcode adds to its select. A
                    // reader without that column always takes the second branch.
                    if (sdr.GetString("PassTable", "") == "access")
                    {
                        if (sArgs.Count > 0) sout = sArgs[0];
                    }
                    else
                    {
                        if (sArgs.Count > 1) sout = sArgs[1];
                    }
                }
                else if (sFunc.ToLower() == "ifstartswith")
                {
                    sout = "";
                    if (sArgs.Count > 3)
                    {
                        string sarg0 = sArgs[0];
                        ParseLiteralOrField(ref sarg0, sdr);
                        string sarg1 = sArgs[1];
                        ParseLiteralOrField(ref sarg1, sdr);
                        // Four arguments are required. StartsWith here uses the current culture's
                        // comparison rules.
                        if (sarg0.StartsWith(sarg1)) sout = sArgs[2]; else sout = sArgs[3];
                    }
                }
                }
                catch { /* eat the exception */ }
                // The whole call, from the start of its name through its closing parenthesis, is
                // replaced even when the name is unknown. An unrecognised function therefore
                // evaluates to "".
                Input = Input.Substring(0, x) + sout + Input.Substring(iEnd);
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Finds the next function in the input string along with its arguments
        /// </summary>
        /// <param name="sIn">The input string to search</param>
        /// <param name="sFunc">The name of the function found</param>
        /// <param name="sArgs">The arguments of the function found</param>
        /// <param name="iEnd">The position in the input string right after the closing parenthesis of the function</param>
        /// <returns>The start position of the function, or -1 if none was found</returns>
        private int GetNextFunction(string sIn, out string sFunc, out List<string> sArgs, out int iEnd)
        {
            iEnd = 0;
            int iArgStart;
            int x = GetFunctionStart(sIn, out sFunc, out iArgStart);
            sArgs = null;
            if (x > -1)
            {
                // Arguments start one character after the opening parenthesis.
                sArgs = GetArgs(sIn, iArgStart + 1, out iEnd);
            }
            return x;
        }
        /// <summary>
        /// Finds the start of the first function call in the input string
        /// </summary>
        /// <param name="sIn">The input string to search</param>
        /// <param name="sFuncName">The name of the function found</param>
        /// <param name="iArgStart">The position of the opening parenthesis</param>
        /// <returns>The start position of the function name, or -1 if none was found</returns>
        private int GetFunctionStart(string sIn, out string sFuncName, out int iArgStart)
        {
            sFuncName = "";
            iArgStart = 0;
            int iStart = 0;
            for (int i = 0; i< sIn.Length; i++)
            {
                char c = sIn[i];
                // The name starts after the last space, '+' or quote before the first '('.
                // Example: in "'A'+pad0(x,3)" the name is "pad0" and starts at index 4.
                if (c == ' ' || c == '+' || c == '\'') iStart = i + 1;
                if (c == '(')
                {
                    sFuncName = sIn.Substring(iStart, i - iStart);
                    iArgStart = i;
                    return iStart;
                }
            }
            return -1;
        }
        /// <summary>
        /// Splits the comma separated arguments of a function up to its closing parenthesis
        /// </summary>
        /// <param name="sIn">The input string</param>
        /// <param name="iLoc1">The position of the first argument character</param>
        /// <param name="iEnd">The position right after the closing parenthesis</param>
        /// <returns>The list of arguments</returns>
        private List<string> GetArgs(string sIn, int iLoc1, out int iEnd)
        {
            // If the text ends right after '(' the loop never runs, the list is empty, and iEnd
            // equals the text length.
            iEnd = iLoc1;
            List<string> sRet = new List<string>();

            int x = iLoc1;
            int p = 0;
            bool bEndOfParam = false;
            // p counts nesting, so commas inside a nested call stay part of one argument. Quotes
            // are not tracked, so a comma inside a quoted literal still splits it. The first ')'
            // that takes p below zero closes this call. Example: "f(g(a,b),c)" yields "g(a,b)" and
            // "c".
            for (int i = x; i < sIn.Length; i++)
            {
                bool bGetString = false;
                char c = sIn[i];
                if (c == '(') p++;
                if (c == ')')
                {
                    p--;
                    if (p < 0)
                    {
                        bGetString = true;
                        bEndOfParam = true;
                    }
                }
                if (c == ',' && p == 0) bGetString = true;
                if (bGetString)
                {
                    sRet.Add(sIn.Substring(x, i - x));
                    x = i + 1;
                }
                else if (i == sIn.Length - 1)
                {
                    // Without a closing parenthesis, the last argument runs to the end of the
                    // text.
                    sRet.Add(sIn.Substring(x, i - x + 1));
                    bEndOfParam = true;
                }
                if (bEndOfParam)
                {
                    iEnd = i + 1;
                    break;
                }
            }
            return sRet;
        }
        /// <summary>
        /// Utility wrapper to check whether the parameter is a literal or SQL query field name
        /// </summary>
        /// <param name="Input">The input string of a literal or SQL query field name to parse the verify reference</param>
        /// <param name="sdr">SqlDataReader with data for the SQL fields</param>
        private bool ParseLiteralOrField(ref string Input, IDataReader sdr)
        {
            // A literal is tried before a column lookup, so a quoted value is never treated as a
            // column name.
            if (ParseLiteral(ref Input, sdr)) return true;
            return ParseField(ref Input, sdr);
        }
        /// <summary>
        /// Utility wrapper to check whether the parameter is a function, parameterized function, argument, or returning value from another field or included function.
        /// Whenever we are expecting a variable type that could come from any one of these argument sources, we call this function to handle all of the parsing and evaluation
        /// then return the results to the calling code to assign to the evaluation return.
        /// </summary>
        /// <param name="Input">The input string of either a function or a parameterized function that can potentially be the input to another executing function</param>
        /// <param name="sdr">The SqlDataReader record with the Pass lookup values. The method will search for fields to substitute</param>
        private bool ParseAny(ref string Input, IDataReader sdr)
        {
            // This is used for function arguments, so an argument may itself be one nested call.
            // That call is evaluated before the outer function uses the value.
            if (ParseFunction(ref Input, sdr)) { ParseLiteralOrField(ref Input, sdr); return true; }
            if (ParseLiteral(ref Input, sdr)) return true;
            return ParseField(ref Input, sdr);
        }
        /// <summary>
        /// Utility method to check whether the argument is a string literal and to replace it with its unquoted value
        /// </summary>
        /// <param name="Input">The input string of either a literal string or a field name representing a SqlDataReader query field</param>
        /// <param name="sdr">SqlDataReader with data for the SQL fields</param>
        private bool ParseLiteral(ref string Input, IDataReader sdr)
        {
            // Only the first quoted run is unquoted per call, and the run may not contain '+' or a
            // quote. Example: "'AB'" becomes "AB".
            string sLiteralPattern = "'(?'literal'[^+']*?)'";
            Regex rLit = new Regex(sLiteralPattern);
            var m = rLit.Match(Input);
            if (m.Success)
            {
                string sResult = "";
                try
                {
                    sResult = m.Groups["literal"].Value;
                }
                catch {  /* eat the exception */ }
                Input = Input.Substring(0, m.Index) + sResult + Input.Substring(m.Index + m.Length);
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Utility method to process the simple token substitution - overwrite Input with the SqlDataReader field data when the field exists
        /// </summary>
        /// <param name="Input">The input string with a field name we want to replace with the actual value from the SqlDataReader</param>
        /// <param name="sdr">SqlDataReader with data for the SQL fields</param>
        private bool ParseField(ref string Input, IDataReader sdr)
        {
            if (sdr != null)
            {
                try
                {
                    // GetOrdinal throws for an unknown name, which leaves Input unchanged. A null
                    // reader also leaves it unchanged.
                    int ix = sdr.GetOrdinal(Input);
                    Input = sdr.GetString(Input, "");
                }
                catch { /* eat the exception */ }
            }
            return true;
        }
    }
}
