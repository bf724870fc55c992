/*
 * Reads values from a pass record in SQML form that has a CurrentState section and a Changed
 * section. Each helper first pulls out a section with SqmlHelpers.ParseSqmlString and then reads
 * the tag inside it. With bOrig set, the helpers read the Changed section instead of CurrentState.
 */
using System;
namespace Valrirex.Library
{
    public static class ActvHelpers
    {
        public static bool IsChanged(string sPassRec, string sTag)
        {
            bool bFound = false;
            // bFound ends up as the result of the outer tag lookup, because the second call reuses
            // the flag that the section lookup has just set.
            SqmlHelpers.ParseSqmlString(SqmlHelpers.ParseSqmlString(sPassRec, "Changed", ref bFound), sTag, ref bFound);
            // if the tag was found in the changed section, it was changed.
            return bFound;
        }

        public static bool IsVoided(string sPassRec, bool bOrig)
        {
            // A record counts as voided if either tag holds any text; with bOrig, each tag is read
            // from Changed when it is present there.
            if ((GetString(sPassRec, "voided_by", bOrig) != "") ||
                (GetString(sPassRec, "voided_for", bOrig) != ""))
                return true;
            return false;
        }

        public static string GetString(string sPassRec, string sTag, bool bOrig = false)
        {
            bool bFound = false;
            string sCurrentState = SqmlHelpers.ParseSqmlString(SqmlHelpers.ParseSqmlString(sPassRec, "CurrentState", ref bFound), sTag, ref bFound);

            if(bOrig)
            {
                // This call overwrites bFound, so only the tag's presence in Changed decides; a
                // tag found only in CurrentState gives its current value even with bOrig set.
                string sChanged = SqmlHelpers.ParseSqmlString(SqmlHelpers.ParseSqmlString(sPassRec, "Changed", ref bFound), sTag, ref bFound);
                if (bFound)
                    return sChanged;
            }
            return sCurrentState;
        }

        public static int GetInt(string sPassRec, string sTag, bool bOrig = false)
        {
            bool bFound = false;
            int nCurrentState = SqmlHelpers.ParseSqmlInt(SqmlHelpers.ParseSqmlString(sPassRec, "CurrentState", ref bFound), sTag, ref bFound);

            if (bOrig)
            {
                var nChanged = SqmlHelpers.ParseSqmlInt(SqmlHelpers.ParseSqmlString(sPassRec, "Changed", ref bFound), sTag, ref bFound);
                if (bFound)
                    return nChanged;
            }
            return nCurrentState;
        }

        public static DateTime GetDateTime(string sPassRec, string sTag, bool bOrig = false)
        {
            // return Jan 1, 1900 if we dont have a valid date
            DateTime dtRet = new DateTime(1900, 1, 1);

            bool bFound = false;
            string sValue = "";
          
            // Unlike GetString, bOrig here reads only Changed and never falls back to
            // CurrentState, so a tag missing from Changed gives the 1900 default.
            if(bOrig)
                sValue = SqmlHelpers.ParseSqmlString(SqmlHelpers.ParseSqmlString(sPassRec, "Changed", ref bFound), sTag, ref bFound).Trim();
            else
                sValue = SqmlHelpers.ParseSqmlString(SqmlHelpers.ParseSqmlString(sPassRec, "CurrentState", ref bFound), sTag, ref bFound).Trim(); 

            if (sValue != "" && bFound)
            {
                DateTime tempDT;
                // The US culture fixes the month/day order no matter what the machine's culture
                // is; text that fails to parse also gives the default.
                if (DateTime.TryParse(sValue, SqmlHelpers.cultureUS, System.Globalization.DateTimeStyles.None, out tempDT))
                    return tempDT;
            }
            return dtRet;
        }
    }
}
