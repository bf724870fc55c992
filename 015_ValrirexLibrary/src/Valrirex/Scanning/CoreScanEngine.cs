using Valrirex.Library;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Valrirex.Scanning
{
    /// <summary>
    /// Builds the tagged request strings for pass and card scans, parses raw scans into prefix,
    /// month, day and pass number, and checks expiry and allowed site IDs against its configured
    /// values.
    /// </summary>
    public class CoreScanEngine
    {
        public string m_csSalespoint { get; set; } = "";
        public string m_csLocation { get; set; } = "";
        public string m_csOperator { get; set; } = "";
        public string m_csCheckpointName { get; set; } = "";
        public string m_csCheckpointValue { get; set; } = "";
        public List<int> m_caAllowedSiteID { get; set; } = new List<int>();
        public bool m_bExp { get; set; } = true;
        public string m_csDCI { get; set; } = "";
        public List<char> m_caPrefix { get; set; } = new List<char>();
        public string m_csExtract { get; set; } = "";
        public string m_csPrependList { get; set; } = "";
        /// <summary>
        /// Card prefixes are matched with IndexOf on this whole string, so the quote characters are
        /// part of it and a blank prefix " " matches as well as "B".
        /// </summary>
        public string m_csCardPrefixes { get; set; } = "' B'";
        public string m_csNoDecryptPrefixes { get; set; } = "";
        /// <summary>
        /// Month that starts the expiry year in CheckExpired; months after it count from 1, months
        /// up to and including it count on from 12 - rollover.
        /// </summary>
        public int m_iRolloverMonth { get; set; } = 8;

        public Dictionary<string, string> dictBarcodeRegex = new Dictionary<string, string>();


        public CoreScanEngine()
        {
        }

        /// <summary>
        /// Copies every setting across, then fills m_caPrefix from the bracketed sPrefixes string,
        /// so the prefix list reflects settings.sPrefixes and not any earlier list.
        /// </summary>
        public CoreScanEngine(ScanningSettings settings)
        {
            m_csSalespoint = settings.m_csSalespoint;
            m_csLocation = settings.m_csLocation;
            m_csOperator = settings.m_csOperator;
            m_csCheckpointName = settings.m_csCheckpointName;
            m_csCheckpointValue = settings.m_csCheckpointValue;
            m_bExp = settings.m_bExp;
            m_csDCI = settings.m_csDCI;
            m_csExtract = settings.m_csExtract;
            m_csPrependList = settings.m_csPrependList;
            m_csCardPrefixes = settings.m_csCardPrefixes;
            m_csNoDecryptPrefixes = settings.m_csNoDecryptPrefixes;
            m_iRolloverMonth = settings.m_iRolloverMonth;
            // The list and the dictionary are assigned by reference, so later changes through the
            // settings object are seen by this engine.
            m_caAllowedSiteID = settings.m_caAllowedSiteID;
            dictBarcodeRegex = settings.dictBarcodeRegex;
            //Prefixes are setup after reading string for historical reasons.
            SetPrefixesFromString(settings.sPrefixes);
        }

        /// <summary>
        /// Returns an unrooted sequence of tags; the caller wraps it. bInquiry selects the
        /// check-only function names instead of check-and-validate.
        /// </summary>
        public string GetCheckAndValidateCall(string csPrefix, string csPassNo, bool bInquiry, AutoSaleInfo AutoSale = null, string sRawScan = "")
        {
            string cs = "";
            //   If Pass is a card, check for <func>checkandvalidatecard</func> otherwise it's <func>checkandvalidatepass</func>
            if ((-1 != m_csCardPrefixes.IndexOf(csPrefix)) && (csPassNo.Length >= 15))
            {
                if (!bInquiry)
                    cs += "<func>checkandvalidatecard</func>";
                else
                    cs += "<func>checkcard</func>";
                cs += "<tcCardno>" + csPassNo + "</tcCardno>";
            }
            else
            {
                if (!bInquiry)
                    cs += "<func>checkandvalidatepass</func>";
                else
                    cs += "<func>checkpass</func>";

                cs += "<tcwhichkey></tcwhichkey>";
                cs += "<tcprefix>" + csPrefix + "</tcprefix>";
                cs += "<tnpassno>" + csPassNo + "</tnpassno>";
            }

            // The raw scan is added only when given, as an extra tcPassNo tag beside the parsed
            // values.
            if (sRawScan != "")
                cs += sRawScan.MTag("tcPassNo");

            //   Add Operator:               tcoperator       csOperator string
            cs += "<tcoperator>" + m_csOperator + "</tcoperator>";

            //   Add Sales Point:            tcsalespoint    csSalespoint string
            cs += "<tcsalespoint>" + m_csSalespoint + "</tcsalespoint>";

            //   Add Location:               tcphyslocation  csLocation string
            cs += "<tcphyslocation>" + m_csLocation + "</tcphyslocation>";

            //   Number of values:           tcnumvals 1 = currently supported
            cs += "<tnnumvals>1</tnnumvals>";

            //   Send 0 price
            cs += "<typrice>0.00</typrice>";

            cs += "<tcReturnType>STR</tcReturnType>";

            //   Checkpoint?                 tcCheckpointName
            //                               tcCheckpointValue
            if (m_csCheckpointName != "")
            {
                cs += "<tcCheckpointName>" + m_csCheckpointName + "</tcCheckpointName>";
                cs += "<tcCheckpointValue>" + m_csCheckpointValue + "</tcCheckpointValue>";
            }
            //   DCI?                        tcdptcatitm
            //                               "<tcdptcatitm></tcdptcatitm>" -- to erase it

            if (m_csDCI != "")
                cs += "<tcdptcatitm>" + m_csDCI + "</tcdptcatitm>";
            else
                cs += "<tcdptcatitm></tcdptcatitm>";

            //<tcAutoSaleDCIs>		Concat without delimiters: 30 character space padded DCI + quantity (up to 5 digits)
            if (AutoSale != null)
            {
                var sb = new StringBuilder();
                for (int x = 0; x < AutoSale.items.Count; x++)
                {
                    var i = AutoSale.items[x];
                    var csDCI3 = string.Format("{0,-30}", i.DCI);
                    sb.Append(csDCI3.MTag("DCI" + (x + 1)) + i.Qty.MTag("Quantity" + (x + 1)));
                }
                cs += sb.ToString().MTag("tcAutoSaleDCIs");
            }
            return cs;
        }

        /// <summary>
        /// Same card/pass split as the check call, but also sends the scan time; empty location or
        /// operator arguments fall back to the configured ones.
        /// </summary>
        public string GetTricklePassCall(string csPrefix, string csPassNo, DateTime dtScanDate, string csLocation = "", string csOperator = "", string sRawScan = "")
        {
            string cs = "";
            //   If Pass is a card, use <func>tricklecard</func> otherwise it's <func>tricklepass</func>
            if ((-1 != m_csCardPrefixes.IndexOf(csPrefix)) && (csPassNo.Length >= 15))
            {
                cs += "<func>tricklecard</func>";
                cs += "<tcCardNo>" + csPassNo + "</tcCardNo>";				//   tcCardNo				- card number which was read in		
            }
            else
            {
                cs += "<func>tricklepass</func>";
                cs += "<tcprefix>" + csPrefix + "</tcprefix>";				//   tcprefix				- the character which is read in freedom prefixes	
                cs += "<tnpassno>" + csPassNo + "</tnpassno>";				//   tnpassno				- the passno which gets scanned in
            }

            if (sRawScan != "")
                cs += sRawScan.MTag("tcPassNo");

            //   If either csLocation or csOperator is empty, default to the configured value
            if (csLocation == "")
                csLocation = m_csLocation;
            if (csOperator == "")
                csOperator = m_csOperator;

            //   Add Operator:               tcoperator       csOperator string
            cs += "<tcoperator>" + csOperator + "</tcoperator>";

            //   Add Sales Point:            tcsalespoint    csSalespoint string
            cs += "<tcsalespoint>" + m_csSalespoint + "</tcsalespoint>";

            //   Add Location:               tcphyslocation  csLocation string
            cs += "<tcphyslocation>" + csLocation + "</tcphyslocation>";

            //   Number of values:           tcnumvals 1 = currently supported
            cs += "<tnnumvals>1</tnnumvals>";

            //   Send 0 price
            cs += "<typrice>0.00</typrice>";

            //   ScanDateTime?               ttScanDateTime
            //                               "2013-12-18 10:11:00"
            cs += "<ttScanDateTime>" + dtScanDate.ToString("yyyy-MM-dd HH:mm:ss") + "</ttScanDateTime>";

            //   DCI?                        tcdptcatitm
            //                               "<tcdptcatitm>" + csDPT_CAT_ITM + "</tcdptcatitm>" -- to specify it
            if (m_csDCI != "")
                cs += "<tcdptcatitm>" + m_csDCI + "</tcdptcatitm>";
            else
                cs += "<tcdptcatitm></tcdptcatitm>";

            cs += "<tcReturnType>STR</tcReturnType>";

            //   Checkpoint?                 tcCheckpointName
            //                               tcCheckpointValue
            if (m_csCheckpointName != "")
            {
                cs += "<tcCheckpointName>" + m_csCheckpointName + "</tcCheckpointName>";
                cs += "<tcCheckpointValue>" + m_csCheckpointValue + "</tcCheckpointValue>";
            }

            return cs;

        }

        /// <summary>
        /// Strips leading digits from the response in place, so the caller sees the trimmed string.
        /// With bErrOnly only a zero ERR is needed; otherwise ERR and STATUSCODE must both be 0 at
        /// the very start.
        /// </summary>
        public bool CheckSalesEZResponse(ref string csResponse, bool bErrOnly = false)
        {
            //Remove leading digits
            while (csResponse.Length > 0 && char.IsDigit(csResponse[0]))
                csResponse = csResponse.Substring(1);

            if (bErrOnly && csResponse.Left(12) == "<ERR>0</ERR>")
                return true;
            else if (csResponse.Left(38) == "<ERR>0</ERR><STATUSCODE>0</STATUSCODE>")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Builds a request for up to 500 prefix values, either through the execsp stored-procedure
        /// wrapper or the plain getmatchingrecs function.
        /// </summary>
        public string GetPrefixesCall(bool bUseExecSp = true)
        {
            string cs = "";

            if (bUseExecSp)
            {
                cs = "execsp".MTag("func") +
                    "siriussp_getmatchingrecs".MTag("spname") +
                    ("prefix".MTag("tcTableName") +
                        "prefix".MTag("tcColumnList") +
                        "500".MTag("tnTopN")).MTag("SQML").MTag("sqlparams") +
                    m_csOperator.MTag("tcOperator") +
                    m_csSalespoint.MTag("tcSalespoint") +
                    "XM2".MTag("tcReturnType");
            }
            else
            {
                //   Build Prefix execute to get valid list of prefixes
                cs += "<func>getmatchingrecs</func>";												//   getmatchingrecs
                cs += "<tcoperator>" + m_csOperator + "</tcoperator>";							//   Add Operator:               tcoperator       csOperator string
                cs += "<tcsalespoint>" + m_csSalespoint + "</tcsalespoint>";					//   Add Sales Point:            tcsalespoint    csSalespoint string
                cs += "<tcReturnType>XM2</tcReturnType>";										//   Add Return Type:            tcReturnType
                cs += "<tcTableName>Prefix</tcTableName>";										//   tcTableName                 "Prefix"
                cs += "<tcCustomExpr>1=1</tcCustomExpr>";											//   tcCustomExpr                "1=1"
                cs += "<tccolumnlist>prefix</tccolumnlist>";										//   tccolumnlist                "prefix"
            }
            return cs;
        }

        /// <summary>
        /// Returns -1 when no "Good for N" text is present; if the digits overflow an int, TryParse
        /// leaves 0.
        /// </summary>
        public int GetGoodForHowManyFromResponse(string csReturn)
        {
            int tnRAC = -1;
            var match = System.Text.RegularExpressions.Regex.Match(csReturn, @"Good for (\d+)");
            if (match.Success)
                if (match.Groups.Count > 1)
                    int.TryParse(match.Groups[1].Value, out tnRAC);
            return tnRAC;
        }

        /// <summary>
        /// Returns null for an empty response. Reads DCI1, DCI2, ... until the first missing DCI,
        /// so numbering must have no gaps; items with no remaining quantity are left out.
        /// </summary>
        public AutoSaleInfo GetAutoSaleInfoFromResponse(string csDtp)
        {
            if (csDtp == "")
                return null;

            AutoSaleInfo autoSaleInfo = new AutoSaleInfo();
            int count = 1;

            while (true)
            {
                //This rec may not have any autosale codes defined
                string name = string.Format("DCI{0}", count);
                string dci = SqmlHelpers.GetXMLString(csDtp, name);
                if (dci == "")
                    break;

                name = string.Format("Description{0}", count);
                string description = SqmlHelpers.GetXMLString(csDtp, name);

                name = string.Format("Remaining{0}", count);
                int nRemaining = SqmlHelpers.GetXMLInt(csDtp, name, 0);
                if (nRemaining > 0)
                    autoSaleInfo.AddItem(new AutoSaleItem { DCI = dci, Descrip = description, Qty = nRemaining });

                count++;
            }

            return autoSaleInfo;
        }

        /// <summary>
        /// The extraction rule runs before the prepend rule, so a prepend pattern is tested against
        /// the already extracted scan. A match on the barcode regex dictionary wins; only then is
        /// the prefix-based parse tried.
        /// </summary>
        public bool ParseScan(string csScan, ref bool bEncrypted, ref string csPrefix, ref int iMonth, ref int iDay, ref string csPassNo)
        {
            CheckExtraction(ref csScan);
            CheckPrependList(ref csScan);

            bool bResult = false;
            if (BarcodeHelpers.ParseBarcode(csScan,
                                             ref bEncrypted,
                                             ref csPassNo,
                                             ref csPrefix,
                                             ref dictBarcodeRegex))
            {
                bResult = true;
            }
            else
                bResult = ParseScan2(csScan, ref bEncrypted, ref csPrefix, ref iMonth, ref iDay, ref csPassNo);
             
            return bResult;
        }

        /// <summary>
        /// Parses prefix-style scans. Day is encoded in char 1, month in char 2 (X means not set),
        /// and the pass number in the remaining chars after the first three.
        /// </summary>
        private bool ParseScan2(string csScan, ref bool bEncrypted, ref string csPrefix, ref int iMonth, ref int iDay, ref string csPassNo)
        {
            bool bResult = true;
            int iStartPosOfNumbers = 0;

            // At least two characters are needed for a prefix plus data.
            if (csScan.Length < 2)
                return false;

            String szTemp = csScan.Left(1).ToUpper();

            // We want to use the ASCII value of the first character for some things later.
            // Not always am i getting a letter prefix, so this is needed to proceed.
            if (!char.IsLetter(csScan[0]))
                szTemp = " ";  //should be 32

            // If the prefix is a card prefix and the scan is long enough for a card
            if ((-1 != m_csCardPrefixes.IndexOf(szTemp)) && (csScan.Length >= 15))
            {
                csPrefix = szTemp;
                bEncrypted = false;
            }
            else if (char.IsLetter(csScan[0]))
            {
                csPrefix = csScan[0].ToString();

                // If the prefix is not valid, assume it is not a prefix
                // and just use it as a passnumber
                if (!IsPrefix(csScan[0]))
                {
                    csPrefix = csScan;
                    csScan = "0";       //   If a two char prefix does not exist in the prefix table, send #0 so we can build a custom countdown message
                    bEncrypted = false;
                }

                // If the prefix is found in the decrypt blacklist, turn off decryption for the current scan
                if (-1 != m_csNoDecryptPrefixes.IndexOf(csPrefix))
                {
                    bEncrypted = false;
                }
            }
            else
            {
                // No prefix, no letter scanned. Default to 0
                if (false == IsPrefix(' '))
                {
                    csPrefix = csScan;
                    csScan = "0";
                }
                else
                    csPrefix = " ";
                bEncrypted = false;
            }

            if (bEncrypted == true)
            {
                //  Encrypted means data begins at 4th char (includes blank)

                // Check for minimum scan requirement
                if (csScan.Length < 5)
                    return false;

                char chMonth = csScan[2];
                if (chMonth == 'X')
                    iMonth = -1;
                else
                    iMonth = (int)Functions.DecryptNumber(chMonth.ToString(), 38);
                // Out-of-range values become -99, which CheckExpired always treats as expired.
                // Only the upper bound is tested.
                if (iMonth > 12)
                {
                    Logging.Log(2, "Invalid Month, Month = " + iMonth.ToString() + ". ");
                    iMonth = -99;
                }

                char chDay = csScan[1];
                if (chDay == 'X')
                    iDay = -1;
                else
                    iDay = (int)Functions.DecryptNumber(chDay.ToString(), 38);
                if (iDay > 31)
                {
                    Logging.Log(2, "Invalid Day, Day = " + iDay.ToString() + ".");
                    iDay = -99;
                }

                // Decrypt
                iStartPosOfNumbers = csScan.Length - 3;
                csPassNo = (Functions.DecryptNumber(csScan.Right(iStartPosOfNumbers), 38)).ToString();
            }
            else
            {
                //  copy all non letters to pass number (so if there is a leading/trailing alpha character for whatever reason, we toss it)
                for (int i = 0; i < csScan.Length; i++)
                    if (!char.IsLetter(csScan[i]))
                        csPassNo += csScan[i].ToString();
            }

            return bResult;
        }

        private bool IsPrefix(char ch)
        {
            foreach (char c in m_caPrefix)
            {
                if (c == ch)
                    return true;
            }
            return false;
        }

        
        /// <summary>
        /// Applies the first rule "length,start,count" (rules split by ';', spaces ignored) whose
        /// length equals the scan length, e.g. "12,2,8" on a 12-char scan keeps chars 2 to 9. Scans
        /// starting with a letter are left alone.
        /// </summary>
        private void CheckExtraction(ref string csScan)
        {
            if ("" == m_csExtract)	//  do nothing if no extract list was sent from the ini
                return;

            //	Check for extractions
            //	ASSUMPTION:  if a letter is the first char then encrypted prefixes are probably being used, so leave this alone!
            if ((0 == csScan.Length) || (true == Char.IsLetter(csScan[0])))
                return;

            string[] szaExtractsList = m_csExtract.Replace(" ", "").Split(new char[] { ';' });

            foreach (string it in szaExtractsList)
            {
                string[] szaSkipExtract = it.Split(new char[] { ',' });
                if (3 == szaSkipExtract.Length)
                {
                    if (szaSkipExtract[0].SafeConvert<int>() == csScan.Length)
                    {
                        try
                        {
                            int nStart = -1;
                            int nLength = -1;
                            nStart = szaSkipExtract[1].SafeConvert<int>();
                            nLength = szaSkipExtract[2].SafeConvert<int>();

                            if ((nStart != -1) && (nLength != -1))
                            {
                                string sExtract = csScan.Substring(nStart, nLength);
                                csScan = sExtract;
                                break;
                            }
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Entries are "prefix,value" separated by ';'. The first entry whose prefix starts the
        /// scan inserts its value right after that prefix; an empty prefix matches any scan not
        /// starting with a letter. Only one entry is applied.
        /// </summary>
        private void CheckPrependList(ref string csScan)
        {
            //if we do not have a prepend list, then return
            if ("" == m_csPrependList)	//  do nothing if no prependlist was sent from the ini
                return;


            int nStart = 0;
            int nLocationOfComma = 0;
            int nLocationOfSemi = 0;

            while (true)
            {
                nLocationOfComma = m_csPrependList.IndexOf(",", nStart);						//lccomma is where the lc for the comma is
                nLocationOfSemi = m_csPrependList.IndexOf(";", nStart);						//lcsemi is where the lc for the ; is
                if (nLocationOfSemi == -1)
                    nLocationOfSemi = m_csPrependList.Length;									//if lcsemi == -1, then there is not ; in m_csPrependList, so set lcsemi to the last char in m_csPrependList

                if (-1 != nLocationOfComma)
                {
                    string szTemp = m_csPrependList.Substring(nStart, nLocationOfComma - nStart).Trim();// hmm, so this is getting the chars between the first lccomma+lcstart and lcstart, which should be the prefix we want to test against
                    nLocationOfComma++;																// bump this so we next time we start at the right spot
                    int test = szTemp.Length;
                    // The length test keeps Left and the index from reading past the end of a
                    // short scan.
                    if ((csScan.Length >= test) &&																// we want to make sure we are testing the right things, so if theres no comma, we are trying to access data that doesnt exist, which would crash
                        ((test < 1 && Char.IsLetter(csScan[0]) == false) || (test >= 1 && szTemp == csScan.Left(szTemp.Length))))
                    {
                        string szPrependValue = m_csPrependList.Substring(nLocationOfComma, nLocationOfSemi - nLocationOfComma).Trim(); //   csScan = m_csPrependList.Value + csScan

                        string szLeft = csScan.Left(test);													// save the max prefix
                        string szRight = "";
                        if (csScan.Length > test)
                            szRight = csScan.Right(csScan.Length - test);											// save whatever else is in the scan if there is more than the prefix in the scan

                        csScan = szLeft + szPrependValue + szRight;											// ok, so we simply recompile the csScan here to have our prepend value

                        return;
                    }
                }
                if (nLocationOfSemi >= m_csPrependList.Length)												// if semicolan is the end, then return, were done
                    return;

                nStart = nLocationOfSemi + 1;																// else bump our start pointer so we can find if there is more in the prepend list to check
            }
        }

        /// <summary>
        /// Expects the string wrapped in one character at each end, as made by GetPrefixesAsString,
        /// e.g. "(AB )" gives A, B and blank. Those two characters are dropped unread.
        /// </summary>
        public void SetPrefixesFromString(string sPrefixes)
        {
            m_caPrefix.Clear();
            //  Simple parse because we know we are operating with a closed string
            for (int i = 1; i < (sPrefixes.Length - 1); i++)
                m_caPrefix.Add(sPrefixes[i]);
        }

        public void SetPrefixesFromList(List<string> ca)
        {
            m_caPrefix.Clear();
            for (int i = 0; i < ca.Count; i++)
            {
                // An empty prefix record stands for the blank prefix.
                if (ca[i].Length == 0)
                    m_caPrefix.Add(' ');
                else
                    m_caPrefix.Add(ca[i][0]);
            }
        }

        public string GetPrefixesAsString()
        {
            StringBuilder sb = new StringBuilder("(");
            m_caPrefix.ForEach(ch => sb.Append(ch));
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Returns true (not expired) for unencrypted scans, when expiry is off, or when month or
        /// day is -1. -99 always fails. Months are moved so the rollover month is last: with
        /// rollover 8, September becomes 1 and August 12, so a September scan in July is still
        /// valid.
        /// </summary>
        public bool CheckExpired(bool bEncrypted, int iMonth, int iDay, DateTime codtNow)
        {
            // If we have a non-encrypted scan or u have expiration turned off, skip logic.
            if (bEncrypted == false || m_bExp == false)
                return true;

            bool bResult = false;

            // Set the month and day based on our current logic of "Change Over Month".
            // If Today is <= ChangeOverMonth and we are in that month, change day comparison to
            // be slightly different. In stead of checking to see that in this month the days match up, check to see if the
            // Days are greater
            int iMonthToday = codtNow.Month;
            int iDayToday = codtNow.Day;

            // if either are -1, skip all logic. They are not a count down or count up.
            if ((iMonth == -1) || (iDay == -1))
                return true;
            // If we are always using the pre-month merchandise type
            if ((iMonth == -99) || (iDay == -99))
                return false;

            int iTestMonth = iMonth;
            if (iTestMonth > m_iRolloverMonth)
                iTestMonth -= m_iRolloverMonth;
            else
                iTestMonth += (12 - m_iRolloverMonth);

            if (iMonthToday > m_iRolloverMonth)
                iMonthToday -= m_iRolloverMonth;
            else
                iMonthToday += (12 - m_iRolloverMonth);

            // Check to see if month is greater than today's month, counted from the rollover month
            if (iTestMonth > iMonthToday)
                bResult = true;
            // If month is less, nothing to worry about. expired.
            else if (iTestMonth == iMonthToday)
            {
                // In the same shifted month the pass is valid through its day inclusive.
                if (iDayToday <= iDay)
                    bResult = true;
            }

            if (bResult == false)
            {
                string sTemp = "";
                try
                {
                    // Year 9999 is only a holder to format month and day; invalid dates leave the
                    // log text empty.
                    sTemp = new DateTime(9999, (int)iMonth, (int)iDay).ToString("d").Replace("/9999", "");
                }
                catch { }
                Logging.Log(2, "Invalid - Expired on " + sTemp + ".");
            }

            return bResult;
        }

        /// <summary>
        /// Returns false on an empty entry such as ",," or a trailing comma, leaving the IDs read
        /// so far. Non-digit characters are dropped, so "1a2" reads as 12.
        /// </summary>
        public bool LoadAllowedSiteIdsFromString(string csAllowedSiteID)
        {
            m_caAllowedSiteID.Empty();

            csAllowedSiteID += ",";
            string szNum = "";

            // Parse this string for any extra site ids
            foreach (char ch in csAllowedSiteID)
            {
                if (',' == ch)
                {
                    if ("" == szNum)
                        return false;
                    m_caAllowedSiteID.Add(int.Parse(szNum));
                    szNum = "";
                }
                else
                {
                    if (true == Char.IsDigit(ch))
                        szNum += ch.ToString();
                }
            }
            return true;
        }

        /// <summary>
        /// The site ID is the last three characters of the pass number; a non-numeric tail parses
        /// as 0, which only matches a configured site 0.
        /// </summary>
        public bool CheckAllowedSiteID(ref string csPassNo)
        {
            //  We allow no restrictions with zero-length list
            if (m_caAllowedSiteID.Count == 0)
                return true;

            // always check, makes code safer to call without checking
            int siteToTest;
            int.TryParse(csPassNo.Right(3), out siteToTest);

            for (int j = 0; j < m_caAllowedSiteID.Count; j++)
            {
                if (siteToTest == m_caAllowedSiteID[j])
                    return true;
            }
            return false;
        }
    }
}
