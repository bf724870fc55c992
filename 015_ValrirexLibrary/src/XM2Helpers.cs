/*
 * Parses tag-delimited recordset text into string lists and string dictionaries, then reads typed
 * values back out of those dictionaries. The text carries a <Fields> header whose numbered tags
 * <1>, <2>, ... name the columns, followed by records <R1>, <R2>, ... whose child tags use those
 * same numbers. Both recordset decoders walk the header first to learn the numbers, then scan the
 * records in ascending order. The list decoder pulls one named column from every record, while the
 * dictionary decoder maps every column of every record to its name. The Get and Set extensions
 * treat a decoded record as a property bag: missing keys and unparsable text fall back to defaults
 * instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace Valrirex.Library
{
    public static class XM2Helpers
    {
        /// <summary>
        /// Any failure, such as a null list, an index out of range or a missing field name, is
        /// swallowed and yields the empty string, so a caller cannot tell a missing value from an
        /// empty one.
        /// </summary>
        public static string GetXM2String(this List<Dictionary<string, string>> recset, int iRecNo, string sFld)
        {
            try
            {
                return recset[iRecNo][sFld];
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Fills caRecs with the value of a single column, one entry per record, so caRecs[n - 1]
        /// belongs to &lt;Rn&gt;. It logs and returns false when the header or the named column is
        /// missing, or when any exception occurs.
        /// </summary>
        public static bool DecodeXM2Recordset(ref string csRec, string csFieldName, List<string> caRecs)
        {
            // The list is cleared even when decoding later fails, so callers never see results
            // left over from an earlier call.
            caRecs.Clear();

            try
            {
                int iPos = 0;
                int iTo = 0;

                // See If XML
                iPos = csRec.IndexOf("<Fields>");
                if (-1 == iPos)
                {
                    Logging.Log((int)Logging.LogLevel.Error, "DecodeXM2Recordset: Decoding Error, RecStart\n");
                    return false;
                }
                iTo = csRec.IndexOf("</Fields>", iPos);
                if (-1 == iTo)
                {
                    Logging.Log((int)Logging.LogLevel.Error, "DecodeXM2Recordset: Decoding Error, RecEnd\n");
                    return false;
                }
                int iFldNum = -1;
                string sFld;
                string sfldend;
                int iFldEnd;
                int i = 1;
                while (i <= 255)
                {
                    sFld = $"<{i}>";
                    // The search starts 8 characters past the header start, the length of
                    // "<Fields>". Header tags must be exactly "<i>" with no attributes, and
                    // numbering must be contiguous from 1: a gap at 3 stops the scan and hides
                    // every later column.
                    iFldEnd = csRec.IndexOf(sFld, iPos + 8);
                    if (iFldEnd < 0 || iFldEnd > iTo) // Allow search outside of fields, any field is valid
                        break;
                    sfldend = $"</{i}>";
                    int iEndFld = csRec.IndexOf(sfldend, iFldEnd + sFld.Length);
                    if (iEndFld < 0) // No foreseen reason to allow search outside of fields here.
                        break;
                    string sCheck = csRec.Substring(iFldEnd + sFld.Length, iEndFld - iFldEnd - sFld.Length);
                    // Matching uses the current culture and ignores case, so "name" selects a
                    // header entry of "NAME".
                    if (String.Equals(csFieldName, sCheck, StringComparison.CurrentCultureIgnoreCase))
                    {
                        iFldNum = i;
                        break;
                    }
                    i++;
                }

                if (-1 == iFldNum)
                {
                    Logging.Log((int)Logging.LogLevel.Error, "DecodeXM2Recordset: Decoding Error, FieldNum\n");
                    return false;
                }

                // See if we need to capture all recs
                int iRecNum = 0;
                string sRecStart, sRecEnd;
                // Record search starts at "</Fields>" so that numbered tags inside the header are
                // never mistaken for record data.
                iPos = iTo;
                string sRec;
                int iRecEnd;

                while (true)
                {
                    iRecNum++;
                    // Records 1 through 25000 are read; reaching a 25001st stops the loop with a
                    // warning, yet the method still returns true with what it has collected.
                    if (iRecNum > 25000)
                    {
                        Logging.Log((int)Logging.LogLevel.Warning, "CRAGeneral/DecodeXM2Recordset: More than 25000 records in xml recordset -- error assumed.\n");
                        break;
                    }

                    sRecStart = $"<R{iRecNum}>";
                    sRecEnd = $"</R{iRecNum}>";
                    iPos = csRec.IndexOf(sRecStart, iPos);
                    // Records must be numbered contiguously from 1; the first missing <Rn> ends
                    // decoding.
                    if (-1 == iPos)
                        break;
                    iPos += sRecStart.Length;
                    // iRecEnd is -1 when the record has no closing tag; the comparison below then
                    // stores an empty string for that record whatever is found.
                    iRecEnd = csRec.IndexOf(sRecEnd, iPos); // If we find it, get the end record...

                    #region Special Archaic Support
                    // This FldNum thing is just really stupid
                    // To anyone confused by it, return to the sqml and
                    // do an equivalent of a select * (use all fields)
                    // Examine the returned Recset result in a Field watch and
                    // you will see how dumb this is.
                    string sFldNum = $"<{iFldNum}";
                    string sFldEnd = $"</{iFldNum}>";
                    // The prefix has no closing bracket so that a tag carrying attributes, such as
                    // "<3 L=5>", is still found; the search is not bounded by the record end.
                    int iFirst = csRec.IndexOf(sFldNum, iPos);
                    if (-1 == iFirst)
                    {
                        #region Monstrous Archaic Support
                        // Storing an empty entry for a record without the column keeps the list
                        // index aligned with the record number.
                        caRecs.Add(""); // Add this in for compatibility
                        continue;
                        #endregion
                    }

                    // Find the XML terminator
                    int iXMLTerm = csRec.IndexOf(">", iFirst);
                    // Moves past the opening tag's ">" so the value starts at its first character.
                    iFirst = iXMLTerm + 1;

                    string sRes;
                    int iLast = csRec.IndexOf(sFldEnd, iPos);
                    sRes = "";
                    if ((-1 != iFirst) && (-1 != iLast))
                    {
                        // The column's tag was found only in a later record, so this record
                        // contributes an empty value. Example: if <R1> lacks <3> but <R2> has it,
                        // iFirst lands inside <R2>, past iRecEnd of <R1>, and R1 gets "".
                        if (iFirst > iRecEnd)
                            sRes = "";
                        else
                            sRes = csRec.Substring(iFirst, iLast - iFirst);
                    }
                    #endregion

                    caRecs.Add(sRes);
                }
            }
            catch (Exception exception)
            {
                Logging.Log((int)Logging.LogLevel.Warning, "DecodeXM2Recordset Exception: " + exception.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits text holding &lt;invokereply1&gt;...&lt;/invokereply1&gt;&lt;invokereply2&gt;...
        /// into the inner texts in numeric order, stopping at the first number whose opening or
        /// closing tag is missing. Example:
        /// "&lt;invokereply1&gt;a&lt;/invokereply1&gt;&lt;invokereply2&gt;b&lt;/invokereply2&gt;"
        /// yields ["a", "b"]; an empty or tag-free string yields an empty list.
        /// </summary>
        public static List<string> BustUpInvokeManyReply(string sInvokeMany)
        {
            List<string> retVal = new List<string>();
            var i = 0;
            var start = 0;
            while (start < sInvokeMany.Length - 1)
            {
                var reply = $"invokereply{++i}";
                start = sInvokeMany.IndexOf($"<{reply}>", start);
                if (start == -1)
                    break;
                // Adding 2 skips the "<" and ">" around the tag name; after the value, adding 3
                // skips "</" and ">" so the next search begins past the closing tag.
                start += reply.Length + 2;
                var end = sInvokeMany.IndexOf($"</{reply}>", start);
                if (end == -1)
                    break;
                retVal.Add(sInvokeMany.Substring(start, end - start));
                start = end + reply.Length + 3;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the first record's dictionary, or null when decoding fails or the text has no
        /// &lt;R1&gt;.
        /// </summary>
        public static Dictionary<string, string> DecodeFirstXM2Record(string csRec, bool bLowercaseFieldNames = false)
        {
            List<Dictionary<string, string>> aRecords = new List<Dictionary<string, string>>();
            if (DecodeXM2Recordset(csRec, aRecords, true, bLowercaseFieldNames, true) && aRecords.Count > 0)
                return aRecords[0];
            return null;
        }

        /// <summary>
        /// Reads a flat run of &lt;name&gt;value&lt;/name&gt; or &lt;name L=n&gt;value&lt;/name&gt;
        /// pairs into a dictionary keyed by the tag name. Values are returned exactly as they sit
        /// in the text; entities are not replaced.
        /// </summary>
        public static Dictionary<string, string> DecodeSqmlString(string csRec)
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();
            // SQML Format is <field [L=12]>data</field>
            //&lt; <, &gt; > &amp; &, &apos; ', &quot; "

            int iEntries = csRec.Length;
            int pos = 0;
            int stop = 0;
            int startpos = 0;
            string peek;
            string field= "";
            while (pos < iEntries)
            {
                pos = csRec.IndexOf("<", startpos);
                if ((-1 == pos) || (pos >= iEntries))
                    break;

                stop = csRec.IndexOf(">", pos);
                // " L=" is honoured only when it appears before this tag's closing ">"; a match
                // further on belongs to a later tag and is discarded two lines below.
                int positionOfTypeOrLen = csRec.IndexOf(" L=", pos); // There is actually a <field var="int">value</field> case that does not have L=
                if (-1 == stop)
                    break;
                if (positionOfTypeOrLen > stop) positionOfTypeOrLen = -1;

                int adjStop = stop;
                if (positionOfTypeOrLen > -1) adjStop = positionOfTypeOrLen;

                // The name ends at " L=" when present, otherwise at ">".
                peek = csRec.Substring(pos + 1, adjStop - pos - 1);
                field = peek;
                peek = "</" + peek + ">";

                startpos = stop + 1;

                if (positionOfTypeOrLen > -1)
                {
                    string sLen = "";
                    sLen = csRec.Substring(positionOfTypeOrLen + 3, stop - positionOfTypeOrLen - 3);

                    int iLen = 0;
                    int.TryParse(sLen, out iLen);

                    // With a length, the closing-tag search starts after the value, so a value
                    // that itself contains closing-tag text is kept whole. Example: "<n
                    // L=3>a<b</n>" has ">" at 6, searches "</n>" from 6 + 3 + 1 = 10, finds it at
                    // 10, and yields "a<b". A length that fails to parse becomes 0, which gives
                    // the plain search.
                    pos = csRec.IndexOf(peek, stop + iLen + 1); // Mindlessly skip over because we know the value if specified
                }
                else
                    pos = csRec.IndexOf(peek, startpos);
                if (-1 == pos)
                    break;

                string value = csRec.Substring(startpos, pos - startpos);
                // Add throws ArgumentException on a repeated tag name, and nothing here catches
                // it.
                retVal.Add(field, value);
                // Restarting one past the closing tag's "<" is enough, because the rest of that
                // tag, "/name>", holds no "<".
                startpos = pos + 1;
            }
            return retVal; 
        }

        /// <summary>
        /// Decodes every record, or only the first when bOnlyOne is set, into a dictionary from
        /// column name to value and appends it to caRecs; with bClearRecs false, results accumulate
        /// across calls. On an unknown field number it returns false but keeps the records already
        /// added.
        /// </summary>
        public static bool DecodeXM2Recordset(string csRec, List<Dictionary<string, string>> caRecs, bool bOnlyOne = false, bool bLowercaseFieldNames = false, bool bClearRecs = true)
        {
            if (bClearRecs)
                caRecs.Clear();

            Dictionary<string, string> detailRec = null;

            int iPos = 0;
            int iTo = 0;
            int iLen = csRec.Length;

            //===============================================================================================
            // Phase I - Extract the <Fields> recordset header that lets us map the fields to their names.

            // See If XML
            Dictionary<int, string> fieldsMap = new Dictionary<int, string>();
            iPos = csRec.IndexOf("<Fields>");
            if (-1 == iPos)
            {
                Logging.Log((int)Logging.LogLevel.Error, "DecodeXM2Recordset: Decoding Error, RecStart\n");
                return false;
            }
            iTo = csRec.IndexOf("</Fields>", iPos);
            if (-1 == iTo)
            {
                Logging.Log((int)Logging.LogLevel.Error, "DecodeXM2Recordset: Decoding Error, RecEnd\n");
                return false;
            }

            int i = 1;
            while (i <= 255)
            {
                string sFld = $"<{i}>";
                int iFldEnd = csRec.IndexOf(sFld, iPos + 8);
                if (iFldEnd < 0 || iFldEnd > iTo) // Allow search outside of fields, any field is valid
                    break;
                string sfldend = $"</{i}>";
                int iEndFld = csRec.IndexOf(sfldend, iFldEnd + sFld.Length);
                if (iEndFld < 0) // No foreseen reason to allow search outside of fields here.
                    break;
                string sCheck = csRec.Substring(iFldEnd + sFld.Length, iEndFld - iFldEnd - sFld.Length);
                // ToLower follows the current culture.
                if (bLowercaseFieldNames) sCheck = sCheck.ToLower();
                // A repeated field number cannot occur here because i only increases; two
                // fields with the same name (or the same after lowercasing) share one entry in
                // each decoded row.
                fieldsMap.Add(i, sCheck);
                i++;
            }
            // A header with no readable numbered tags, including an empty <Fields></Fields>, fails
            // the whole decode.
            if (fieldsMap.Count < 1)
            {
                Logging.Log((int)Logging.LogLevel.Error, "DecodeXM2Recordset: Decoding Error, no Fields\n");
                return false;
            }

            //===============================================================================================
            // Phase II - Extract each <Rx> record and map all the fields into our property bag


            // See if we need to capture all recs
            int iRecNum = 0;
            iPos = iTo;


            while (true)
            {
                #region Phase IIa - Get one Rec by number

                // iRecNum counts the records already attempted, so with bOnlyOne the second pass
                // exits after at most one record.
                if (bOnlyOne && iRecNum > 0)
                {
                    // If we are only seeking the first record, then we can exit now.
                    break;
                }

                detailRec = new Dictionary<string, string>(); // We declare this such that fields that are not present show up still in the map.
                iRecNum++;

                string sRecStart = $"<R{iRecNum}>";
                // There are no angle brackets because this is compared with the tag text between
                // "<" and ">", where a record's closing tag reads "/Rn".
                string sRecEnd = $"/R{iRecNum}";
                iPos = csRec.IndexOf(sRecStart, iPos);
                if (-1 == iPos)
                    break;
                if (iPos > iLen)
                    break;
                #endregion

                #region Phase IIb - Setup map to this recordset

                // Every known column is preset to "" so each record dictionary has the same key
                // set, whatever fields the record actually carries.
                foreach (string sFieldName in fieldsMap.Values)
                    detailRec[sFieldName] = "";

                iPos += sRecStart.Length;
                #endregion

                #region Phase IIc - Extract Field Data from Recordset
                int pos = 0;
                int stop = 0;
                int startpos = iPos;
                string peek;

                while (pos<iLen)
                {
                    pos = csRec.IndexOf("<", startpos);
                    if ((-1 == pos) || (pos >= iLen))
                        break;

                    stop = csRec.IndexOf(">", pos);
                    int positionOfTypeOrLen = csRec.IndexOf(" L=", pos); // There is actually a <field var="int">value</field> case that does not have L=
                    if (-1 == stop)
                        break;
                    if (positionOfTypeOrLen > stop) positionOfTypeOrLen = -1;

                    int adjStop = stop;
                    if (positionOfTypeOrLen > -1) adjStop = positionOfTypeOrLen;

                    peek = csRec.Substring(pos + 1, adjStop - pos - 1);
                    // Reaching this record's closing tag ends the field scan; pos then points at
                    // that tag, and the outer loop resumes from there.
                    if (peek == sRecEnd)
                        break; // We're at the end of this recordset already!
                    int fieldNumber = -1;
                    // A tag whose name is not a number leaves fieldNumber at 0, which the header
                    // scan never adds, so the lookup below fails and the call returns false.
                    int.TryParse(peek, out fieldNumber);

                    peek = "</" + peek + ">";

                    startpos = stop + 1;

                    if (positionOfTypeOrLen > -1)
                    {
                        string sLen = "";
                        sLen = csRec.Substring(positionOfTypeOrLen + 3, stop - positionOfTypeOrLen - 3);

                        int iValueLen = 0;
                        int.TryParse(sLen, out iValueLen);

                        // Same length-based skip as in DecodeSqmlString, so a sized value may
                        // contain its own closing-tag text.
                        pos = csRec.IndexOf(peek, stop + iValueLen + 1); // Mindlessly skip over because we know the value if specified
                    }
                    else
                        pos = csRec.IndexOf(peek, startpos);
                    if (-1 == pos)
                        break;

                    string value = csRec.Substring(startpos, pos - startpos);
                    string sMappedName;
                    if (!fieldsMap.TryGetValue(fieldNumber, out sMappedName))
                    {
                        Logging.Log((int)Logging.LogLevel.Error, "DecodeXM2Recordset: Decoding Error, FieldNum\n");
                        return false;
                    }
                    detailRec[sMappedName] = value;
                    startpos = pos + 1;


                } 
                #endregion

                #region Phase IId - Add the record to the recordset
                // Starting the search for the next record at the current record's closing tag, or
                // after the last value read when no closing tag was seen, keeps every search
                // moving forward.
                iPos = (-1 == pos) ? startpos : pos;
                   caRecs.Add(detailRec);
                #endregion
            }

            return true;
        }

        /// <summary>
        /// A missing key or null record gives false. Only leading whitespace is trimmed before
        /// uppercasing, so " true", ".t." and "1" give true while "yes", "0" and "T" give false.
        /// </summary>
        public static bool GetLogical(this Dictionary<string, string> rec, string fld)
        {
            bool val = false;
            try
            {
                string s = rec[fld].TrimStart().ToUpper();
                if (1 > s.Length)
                    return false; // For empty values
                if (s == ".T." || s=="1" || s=="TRUE")
                    return true;
            }
            catch
            {

            }
            return val;

        }

        /// <summary>
        /// A missing key or any other exception returns "".
        /// </summary>
        public static string GetString(this Dictionary<string, string> rec, string fld)
        {
            string s = "";
            try
            {
                s = rec[fld];
            }
            catch
            {

            }
            return s;
        }
        /// <summary>
        /// Unlike the single-return overload, this lets the caller tell an absent key (false) from
        /// a present empty value (true with "").
        /// </summary>
        public static bool GetString(this Dictionary<string, string> rec, string fld, out string sRet)
        {
            sRet = "";
            if (!rec.ContainsKey(fld))
                return false;
            try
            {
                sRet = rec[fld];
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// A missing key, unparsable text or an out-of-range number such as "3000000000" all give
        /// 0, since TryParse leaves 0 on failure; parsing follows the current culture.
        /// </summary>
        public static int GetInt32(this Dictionary<string, string> rec, string fld)
        {
            int val = 0;
            try
            {
                Int32.TryParse(rec[fld], out val);
            }
            catch
            {

            }
            return val;
        }
        /// <summary>
        /// Same fallback rules as GetInt32, over the 64-bit range.
        /// </summary>
        public static long GetInt64(this Dictionary<string, string> rec, string fld)
        {
            long val = 0;
            try
            {
                Int64.TryParse(rec[fld], out val);
            }
            catch
            {

            }
            return val;
        }
        /// <summary>
        /// Missing or unparsable text gives 0; the decimal separator follows the current culture,
        /// so "1,5" and "1.5" can read differently on different machines.
        /// </summary>
        public static double GetDouble(this Dictionary<string, string> rec, string fld)
        {
            double val = 0;
            try
            {
                double.TryParse(rec[fld], out val);
            }
            catch
            {

            }
            return val;
        }

        /// <summary>
        /// Missing or unparsable text gives DateTime.MinValue, the value of new DateTime();
        /// accepted formats follow the current culture.
        /// </summary>
        public static DateTime GetDateTime(this Dictionary<string, string> rec, string fld)
        {
            DateTime val;
            val = new DateTime();
            try
            {
                DateTime.TryParse(rec[fld], out val);
            }
            catch
            {

            }
            return val;
        }

        /// <summary>
        /// Without bInsertIfNecessary, an absent key stays absent and nothing is reported; an
        /// existing key is always overwritten.
        /// </summary>
        public static void SetString(this Dictionary<string, string> rec, string fld, string val, bool bInsertIfNecessary)
        {
            if (bInsertIfNecessary || rec.ContainsKey(fld))
                rec[fld] = val;
        }
  
        /// <summary>
        /// The number is stored in its current-culture text form, which GetInt32 reads back.
        /// </summary>
        public static void SetInt32(this Dictionary<string, string> rec, string fld, Int32 val, bool bInsertIfNecessary)
        {
            SetString(rec, fld, val.ToString(), bInsertIfNecessary);
        }
    }
}
