/*
 * Turns changes to a pass's void and blackout values into rows of a service-specific pass
 * blackouts table. A periodic pass then reads those rows, sends block or unblock commands through
 * a caller-supplied delegate, and stamps each row as processed. The static serviceType field is
 * shared state and must be set before any call. It picks the table name, whether a cluster column
 * is written, and whether a result column is updated. GetBarcode builds a pass barcode from a
 * layout string via BarcodeParser, and SqlDateInfo supplies the 1900-01-01 sentinel that every
 * method here treats as "no date".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Linq;
using System.Security.AccessControl;

namespace Valrirex.Library.GateService
{
    /// <summary>
    /// Holds no instance state; everything depends on the static serviceType and the connections
    /// passed in, so concurrent callers share one serviceType value.
    /// </summary>
    public static class GateSharedFunctions
    {
        /// <summary>
        /// The type of gate service using this library. It selects the pass blackouts table and the service specific SQL.
        /// </summary>
        public static GateServiceType serviceType;
        /// <summary>
        /// Utiliy function to return the blocking/unblocking supported pass table name based on service type.
        /// </summary>
        public static string PassBlackoutsTable()
        {
            // Any serviceType other than the two listed yields the literal "unknown", which is
            // then concatenated as the table name into every statement built by the methods below.
            if (GateServiceType.AxessEP == serviceType) return "_ax_ep_passblackouts";
            else if (GateServiceType.SkiDataDTA == serviceType) return "_sd_dta_passblackouts";
            else return "unknown";
        }
        /// <summary>
        /// I/O routine to get blackout information from the TransactDetails record to insert into the PassBlackouts table in Sirius.
        /// </summary>
        /// <param name="sql">SQL Server connection object</param>
        /// <param name="cSource">Whether the pass is a Sales wizard access or gst_pass type.</param>
        /// <param name="tnPassNo">The pass number from the Sales wizard pass access (gate scan).</param>
        /// <param name="sRFSerial">The SkiData barcode serial to Block or Unblock.</param>
        public static void CheckAndWriteBlackouts(SiriusSql sql, char cSource, long tnPassNo, string tcDetails, string sRFSerial, DateTime tdtStartDate, DateTime tdtExpires, int iCluster = -1)
        {
            // For AxessEP the cluster is forced off, so the insert below omits both the
            // ActvCluster column and the @Cluster parameter whatever the caller passed.
            if (serviceType == GateServiceType.AxessEP) iCluster = -1;

            // Any exception from parsing or SQL is logged at level 2 and swallowed, so the caller
            // gets no signal that a retire or insert was skipped.
            try
            {
                Logging.Log(5, "CheckAndWriteBlackouts");
                string sqlstmt = "";

                // Moves the expiry to the last representable moment of its day: strip the time,
                // add one day, subtract 3 ms. An expiry at 14:30 becomes 23:59:59.997 of the same
                // day, the largest SQL Server datetime value in that day.
                DateTime dt1 = tdtExpires.Subtract(tdtExpires.TimeOfDay);
                dt1 = dt1.AddDays(1);
                tdtExpires = dt1.AddMilliseconds(-3);
                // The final insert needs both bInsert and bInsertBlockage. bChkBlDates starts
                // true, so the blackout-date check runs unless a void case turns it off.
                bool bInsertBlockage = false;
                bool bInsert = false;
                bool bUpdate = false;
                bool bVoidChanged = false;
                bool bChkBlDates = true;
                bool bHasBlock = false;
                bool bTrigBlock = false;
                string sNewAssignedBy = "";
                string sNewReason = "";
                string sOldAssignedBy = "";
                string sOldReason = "";
                string sUsage = new string(' ', 8);
                string sActvLog = "";
                DateTime dtNewStart = SqlDateInfo.MinDate;
                DateTime dtNewEnd = SqlDateInfo.MinDate;
                DateTime dtOldStart = SqlDateInfo.MinDate;
                DateTime dtOldEnd = SqlDateInfo.MinDate;
                DateTime dtCheck = DateTime.Now;
                DateTime dtBlockStart = SqlDateInfo.MinDate;
                DateTime dtBlockEnd = SqlDateInfo.MinDate;

                // Get the most recent new and old blackout values
                sNewAssignedBy = ActvHelpers.GetString(tcDetails, "voided_by", false);
                // The boolean argument selects which of the two values held in tcDetails is read;
                // the code pairs false with the sNew* variables and true with the sOld* ones.
                sOldAssignedBy = ActvHelpers.GetString(tcDetails, "voided_by", true);
                sNewReason = ActvHelpers.GetString(tcDetails, "voided_for", false);
                sOldReason = ActvHelpers.GetString(tcDetails, "voided_for", true);
                dtNewStart = ActvHelpers.GetDateTime(tcDetails, "Blackout_S", false);
                dtNewEnd = ActvHelpers.GetDateTime(tcDetails, "Blackout_E", false);
                dtOldStart = ActvHelpers.GetDateTime(tcDetails, "Blackout_S", true);
                dtOldEnd = ActvHelpers.GetDateTime(tcDetails, "Blackout_E", true);

                // Variables to help with block/unblock evaluation
                bHasBlock = (sNewReason.Length + sNewAssignedBy.Length) > 0;
                bTrigBlock = (sOldReason.Length + sOldAssignedBy.Length) > 0;
                // Compares the concatenations, so By 'AB', For '' and By 'A', For 'B' are treated
                // as equal.
                bVoidChanged = sNewAssignedBy + sNewReason != sOldAssignedBy + sOldReason;
                bUpdate = (dtNewEnd != dtOldEnd || dtNewStart != dtOldStart);

                // Nothing is retired or inserted unless the void fields or at least one blackout
                // date differ between old and new.
                if (bVoidChanged || bUpdate)		// If there was something it this transact the does anything with the voidings, process it here.
                {
                    Logging.Log(4, string.Format("Voided By/For changed from By:'{0}' For:'{1}' - to - By:'{2}', For:'{3}'", sOldAssignedBy, sOldReason, sNewAssignedBy, sNewReason));

                    // Newly voided: the row spans from the 1900 sentinel to the end-of-day expiry,
                    // so it is active from now until the pass expires. Date checking is turned off
                    // so blackout dates cannot replace this span.
                    if (bHasBlock && !bTrigBlock)					// If just blocked
                    {
                        sActvLog = "Inserting new PassBlackouts record to force the block.";
                        bInsertBlockage = true;
                        bInsert = true;
                        bChkBlDates = false;
                        dtBlockStart = SqlDateInfo.MinDate;
                        dtBlockEnd = tdtExpires;
                    }
                    // Newly un-voided: an end of 1989-01-01 is already past, so
                    // ProcessBlackoutTable's first query (Blackout_E < now) picks the row up and
                    // sends an unblock. Date checking stays on, so live blackout dates can still
                    // replace these values.
                    if (!bHasBlock & bTrigBlock)					// If just unblocked
                    {
                        sActvLog = "Inserting already expired PassBlackouts record to force the un-block.";
                        dtBlockStart = SqlDateInfo.MinDate;
                        dtBlockEnd = DateTime.Parse("1989-01-01");
                        bInsertBlockage = true;
                        bInsert = true;
                        bChkBlDates = true;
                    }
                    // Still voided: nothing is written. When neither old nor new is voided but
                    // dates changed, all flags keep their defaults and only the date check below
                    // decides.
                    if (bHasBlock & bTrigBlock) 		// Already blocked, and didn't get removed in this last edit.
                    {
                        sActvLog = "Voided by and for values changed, but pass is still voided. No need to process it.";
                        bInsertBlockage = false;
                        bInsert = false;
                        bChkBlDates = false;
                    }
                    if (bChkBlDates)
                    {
                        Logging.Log("Checking blackout dates...", 4);
                        Logging.Log(string.Format("New BlackOut: {0:yyyy.MM.dd HH:mm:ss.FFF} - {1:yyyy.MM.dd HH:mm:ss.FFF}", dtNewStart, dtNewEnd), 4);
                        Logging.Log(string.Format("Old Blackout: {0:yyyy.MM.dd HH:mm:ss.FFF} - {1:yyyy.MM.dd HH:mm:ss.FFF}", dtOldStart, dtOldEnd), 4);
                        // Dates unchanged means only the void fields changed. A row is inserted
                        // only if the blackout ends in the future, or has a start with no end.
                        if (dtNewEnd == dtOldEnd && dtNewStart == dtOldStart)
                        {
                            if (dtNewEnd > DateTime.Now || (dtNewStart > SqlDateInfo.MinDate && dtNewEnd == SqlDateInfo.MinDate))
                            {
                                sActvLog = "Voided By/For was cleared, but blackout start/end dates exist for this pass. Inserting PassBlackouts Record.";
                                bInsert = true;
                                bInsertBlockage = true;
                                dtBlockStart = dtNewStart;
                                dtBlockEnd = dtNewEnd;
                            }
                        }
                        else
                        {
                            // Any date change always produces a row, either a clearing row or one
                            // carrying the new blackout span.
                            bInsertBlockage = true;
                            bInsert = true;
                            if (dtNewStart == SqlDateInfo.MinDate && dtNewEnd == SqlDateInfo.MinDate)
                            {
                                // Only the end is set here; the start keeps whatever an earlier
                                // branch or the initial sentinel assigned.
                                sActvLog = "Both blackout dates were cleared. Block clearing record needs to be inserted";
                                dtBlockEnd = DateTime.Parse("1989-01-01");
                            }
                            else
                            {
                                sActvLog = "Blackout dates were set. Inserting new PassBlackouts record.";
                                dtBlockStart = dtNewStart;
                                dtBlockEnd = dtNewEnd;
                            }
                        }
                    }
                    else Logging.Log("Skipping CheckBlackoutDates routine.", 4);
                    Logging.Log(sActvLog, 4);

                    // Before inserting, every open row (complete = 0) for this pass and source is
                    // set to Complete = 2. ProcessBlackoutTable only selects complete = 0, so just
                    // the new row stays eligible.
                    if (bInsert)
                    {
                        // Invalidate any old records that might exist (mistake catch, or clean spot for new record
                        sqlstmt = "update " + PassBlackoutsTable() + " set Complete = 2 where pass_no = @PassNo and Source = @Source and complete = 0";
                        //  Using "using" tells .NET to Dispose of this object after we are done with it.
                        using (SqlCommand sqlcmdWrite = new SqlCommand(sqlstmt, sql.Connection))
                        {
                            sqlcmdWrite.Parameters.AddWithValue("@PassNo", tnPassNo);
                            sqlcmdWrite.Parameters.Add("@Source", SqlDbType.VarChar, 1).Value = cSource.ToString();
                            int iNumAffected = sqlcmdWrite.ExecuteNonQuery();
                            if (iNumAffected > 0) Logging.Log(string.Format("{1} Pass record{2} existed in passblackouts for pass {0} and were marked Complete(2) before new record is added.", tnPassNo, iNumAffected, iNumAffected == 1 ? "" : "S"), 4);
                            else Logging.Log(string.Format("Pass records did not exist in passblackouts for pass {0}. New record can be added safely.", tnPassNo), 4);
                        }
                    }
                }

                // Both flags are only ever set inside the change block above, so this insert
                // always follows the retire update.
                if (bInsert & bInsertBlockage)
                {
                    // The OUTPUT clause copies the new identity into a table variable, and the
                    // trailing select returns it to ExecuteScalar. The cluster column and value
                    // are added under the same condition, which keeps the column and value lists
                    // aligned.
                    sqlstmt = "declare @tblTable1 table (ID int) " +
                        " insert into " + PassBlackoutsTable() + " (Source, Pass_No, RFSerial, PassStarts, PassExpires, Blackout_S, Blackout_E " + (iCluster == -1 ? "" : ",ActvCluster ") + ") " +
                        " output Inserted.ID into @tblTable1 values (@Source, @PassNo, @RFSerial, @PassStarts, @PassExpires, @BlackoutS, @BlackoutE " + (iCluster == -1 ? "" : ",@Cluster ") + ") " +
                        " select * from @tblTable1";
                    Logging.Log("SQL: " + sqlstmt, 5);
                    int iRecordInserted = 0;
                    using (SqlCommand sqlBlockingInsert = new SqlCommand(sqlstmt, sql.Connection))
                    {
                        sqlBlockingInsert.Parameters.Add("@Source", SqlDbType.VarChar, 1).Value = cSource.ToString();
                        sqlBlockingInsert.Parameters.AddWithValue("@PassNo", tnPassNo);
                        // A null serial is stored as empty, and ProcessBlackoutTable's queries
                        // exclude rfserial = '', so such rows are never sent to the gates.
                        sqlBlockingInsert.Parameters.AddWithValue("@RFSerial", sRFSerial ?? "");
                        sqlBlockingInsert.Parameters.Add("@PassStarts", SqlDbType.DateTime2).Value = tdtStartDate;
                        sqlBlockingInsert.Parameters.Add("@PassExpires", SqlDbType.DateTime2).Value = tdtExpires;
                        sqlBlockingInsert.Parameters.Add("@BlackoutS", SqlDbType.DateTime2).Value = dtBlockStart;
                        sqlBlockingInsert.Parameters.Add("@BlackoutE", SqlDbType.DateTime2).Value = dtBlockEnd;
                        if (iCluster != -1) sqlBlockingInsert.Parameters.AddWithValue("@Cluster", iCluster);
                        Object result = sqlBlockingInsert.ExecuteScalar();
                        // A null scalar leaves the id at 0, which is what gets logged.
                        if (result != null) iRecordInserted = Convert.ToInt32(result);
                    }
                    Logging.Log(string.Format("inserted id {0} for pass {1} ", iRecordInserted, tnPassNo), 4);
                }
            }
            catch (Exception ex)
            {
                Logging.Log(2, string.Format("Exception encountered in CheckAndWriteBlackouts: {0}", ex.Message));
            }


        }

        /// <summary>
        /// Works in two passes over open rows, unblocks first and then blocks. While a reader stays
        /// open on sqlRead, each update goes through sqlWrite, because a SqlConnection without MARS
        /// allows only one open reader. InsertBlock gets false for an unblock and true for a block.
        /// </summary>
        public static void ProcessBlackoutTable(SiriusSql sqlRead, SiriusSql sqlWrite, InsertBlockingTransaction InsertBlock)
        {
            // Variables for fetching db record data.
            string sqlstmt = "";
            int iBlackOutID = 0;
            long iPassNo = 0;
            long iGuestNo = 0;
            string sRFSerial = "";
            int iProcessed = 0;
            string sBlackOutSource = "";
            string sResult = "";
            DateTime dPassStarts = SqlDateInfo.MinDate;
            DateTime dPassExpires = SqlDateInfo.MinDate;

            int iNumAffected = 0;

            // Because unblocks run first, when both queries return rows for the same pass in one
            // run, the block command is the one sent last.
            Logging.Log(6, "Entering ProcessBlackoutTable");
            // Unblock first.
            sqlstmt = "select bo.id, bo.Source, bo.Pass_No, bo.RFSerial, bo.PassStarts, bo.PassExpires, bo.Blackout_S, bo.Blackout_E from " + 
                PassBlackoutsTable() + " bo where bo.Blackout_E < @DateTimeNow and bo.Processed_E is null and bo.complete = 0 and bo.rfserial<>'' order by bo.id";
            Logging.Log("   Getting blackouts that have ended but unblock has not been set", 6);
            Logging.Log("   SQL: " + sqlstmt, 6);
            #region Sql Connection - Read #2 - Get blackout records that should get removed
            // Selects open, unsent-unblock rows whose end is already past, oldest id first; this
            // includes the 1989 clearing rows written by CheckAndWriteBlackouts.
            using (SqlCommand sqlcmdRead = new SqlCommand(sqlstmt, sqlRead.Connection))
            {
                sqlcmdRead.Parameters.AddWithValue("@DateTimeNow", DateTime.Now);
                using (SqlDataReader sqlReadResult = sqlcmdRead.ExecuteReader())
                {
                    while (sqlReadResult.Read())
                    {
                        Logging.Log(5, "Records were found on the server to process");

                        iBlackOutID = sqlReadResult.GetInt32("id", 0);
                        sBlackOutSource = sqlReadResult.GetString("Source", "");
                        iPassNo = sqlReadResult.GetInt64("Pass_no", 0);
                        // guest_no is not among the selected columns, so the lookup fails inside
                        // GetInt64 and returns its default of 0.
                        iGuestNo = sqlReadResult.GetInt64("guest_no", 0);
                        sRFSerial = sqlReadResult.GetString("RFSerial", "");
                        dPassStarts = sqlReadResult.GetDateTime("PassStarts", new DateTime());
                        dPassExpires = sqlReadResult.GetDateTime("PassExpires", new DateTime());

                        iProcessed++;
                        Logging.Log(string.Format("Found blackout record ID:{0} for {1} pass number {2} that is expired. Sending unblock.", iBlackOutID, sBlackOutSource == "A" ? "Access" : "gst_pass", iPassNo), 4);

                        // After the unblock, the row gets Processed_E and Complete = 1, which
                        // removes it from both queries for good.
                        InsertBlock(sqlWrite, sRFSerial, dPassStarts, sBlackOutSource, iPassNo, iGuestNo, false);
                        sqlstmt = "update " + PassBlackoutsTable() + " set Processed_E = current_timestamp, Complete=1 " + (serviceType == GateServiceType.AxessEP ? ", StartAxResult = @cResult " : "") + " where id = @nID";
                        using (SqlCommand sqlcmdUpdWrite = new SqlCommand(sqlstmt, sqlWrite.Connection))
                        {
                            if (serviceType == GateServiceType.AxessEP)
                            {
                                sqlcmdUpdWrite.Parameters.Add("@cResult", SqlDbType.VarChar, 4000).Value = sResult;
                            }
                            sqlcmdUpdWrite.Parameters.AddWithValue("@nID", iBlackOutID);
                            iNumAffected = sqlcmdUpdWrite.ExecuteNonQuery();
                        }
                        Logging.Log(string.Format("{0} Row{1} affected.", iNumAffected, iNumAffected == 1 ? "" : "s"), 4);
                    }
                }
            }
            #endregion

            // Insert blocks...
            sqlstmt = "select bo.id, bo.Source, bo.Pass_No, bo.RFSerial, bo.PassStarts, bo.PassExpires, bo.Blackout_S, bo.Blackout_E from " 
                + PassBlackoutsTable() + " bo where @DateTimeNow between bo.Blackout_S and bo.Blackout_E and bo.Processed_S is null and bo.complete = 0 " +
                " and bo.rfserial<>'' order by bo.id";
            Logging.Log("Getting blackouts that should be on but have not been enabled.", 6);
            Logging.Log("SQL: " + sqlstmt, 6);
            #region Sql Connection - Read #3 Get blackout records that should get inserted
            using (SqlCommand sqlcmdRead = new SqlCommand(sqlstmt, sqlRead.Connection))
            {
                // Selects open rows whose span includes now (BETWEEN is inclusive at both ends)
                // and whose block has not been sent.
                sqlcmdRead.Parameters.AddWithValue("@DateTimeNow", DateTime.Now);
                using (SqlDataReader sqlReadResult = sqlcmdRead.ExecuteReader())
                {
                    while (sqlReadResult.Read())
                    {
                        Logging.Log(5, "Records were found on the server to process ...");

                        iBlackOutID = sqlReadResult.GetInt32("id", 0);
                        sBlackOutSource = sqlReadResult.GetString("Source", "");
                        iPassNo = sqlReadResult.GetInt64("Pass_no", 0);
                        sRFSerial = sqlReadResult.GetString("rfserial", "");
                        dPassStarts = sqlReadResult.GetDateTime("PassStarts", new DateTime());
                        dPassExpires = sqlReadResult.GetDateTime("PassExpires", new DateTime());

                        iProcessed++;
                        Logging.Log(string.Format("Found blackout record ID:{0} for {1} pass number {2} that is should be active. Sending Block.", iBlackOutID, sBlackOutSource == "A" ? "Access" : "gst_pass", iPassNo), 4);

                        InsertBlock(sqlWrite, sRFSerial, dPassStarts, sBlackOutSource, iPassNo, iGuestNo, true);

                        // Only Processed_S is stamped here and Complete stays 0. Once Blackout_E
                        // passes, the same row matches the first query and gets its unblock.
                        sqlstmt = "update " + PassBlackoutsTable() + " set Processed_S = current_timestamp " + (serviceType == GateServiceType.AxessEP ? ", StartAxResult = @cResult " : "") + " where id = @nID";
                        using (SqlCommand sqlcmdUpdWrite = new SqlCommand(sqlstmt, sqlWrite.Connection))
                        {
                            if (serviceType == GateServiceType.AxessEP)
                            {
                                sqlcmdUpdWrite.Parameters.Add("@cResult", SqlDbType.VarChar, 4000).Value = sResult;
                            }
                            sqlcmdUpdWrite.Parameters.AddWithValue("@nID", iBlackOutID);
                            iNumAffected = sqlcmdUpdWrite.ExecuteNonQuery();
                        }
                        Logging.Log(string.Format("   {0} Row{1} affected.", iNumAffected, iNumAffected == 1 ? "" : "s"), 4);
                    }
                }
            }
            #endregion

        }

        /// <summary>
        /// Fetches the latest row for the pass (by date_time descending, then lowest cluster) from
        /// Access when PassTable is "A", otherwise from gst_pass. It joins transaction, sale, web
        /// sale and reservation data. Placeholder {1} adds a literal PassTable column ('access' or
        /// 'gst_pass') that the layout's ifaccess function reads.
        /// </summary>
        public static string GetBarcode(string PassTable, string PassNumber, SqlConnection conn, string sBarcodeLayout)
        {
            string sRet = "";
            string sqlstmt = string.Format("select top 1 wwsale_id, {1}, * from {0} g join transact t on g.trans_no = t.trans_no join sale_hdr sh on t.sale_no = sh.sale_no " +
                "left join ww_sales ww on ((sh.sale_no = ww.sale_no) or (sh.mastersale<>0 and sh.mastersale=ww.sale_no) and ww.sale_no<>0)  left join resrvatn r on r.reserv_no = sh.reserv_no " +
                "where g.pass_no = @PASSNO order by g.date_time desc, ww.cluster asc", PassTable == "A" ? "Access" : "gst_pass", (PassTable == "A" ? "'access'" : "'gst_pass'") + "as PassTable");
            using (SqlCommand cmd = new SqlCommand(sqlstmt, conn))
            {
                cmd.Parameters.AddWithValue("@PASSNO", PassNumber);

                using (SqlDataReader sdr = cmd.ExecuteReader())
                {
                    if (sdr.Read())
                    {
                        BarcodeParser bp = new BarcodeParser();
                        // Only the first row is evaluated; Process strips every space from its
                        // result.
                        sRet = bp.Process(sBarcodeLayout, sdr);
                    }
                }
            }
            // An empty result, whether from no matching row or from a layout that evaluated to
            // nothing, is logged along with the SQL used.
            if (sRet == "")
            {
                Logging.Log(2, "Unable to parse a workable barcode from " + sBarcodeLayout + " for Pass Number=" + PassNumber + " Table=" + PassTable );
                Logging.Log(5, sqlstmt);
            }
            return sRet;
        }

        public class SqlDateInfo
        {
            /// <summary>
            /// The 1900-01-01 sentinel stands for "no date" in every comparison above and is also
            /// the zero date of SQL Server's datetime type.
            /// </summary>
            public static DateTime MinDate = DateTime.Parse("1900-01-01");
            /// <summary>
            /// Returns null for null input and MinDate when the text is not a number or the
            /// formatted digits do not parse. Otherwise the digits are laid out right to left into
            /// the 4-2-2 2:2:2 pattern, so a 14-digit value reads as year, month, day, hour,
            /// minute, second.
            /// </summary>
            public static DateTime? ConvertAxessDateToDateTime(string tcAxessDate)            //  NESS-729
            {
                if (tcAxessDate == null) return null;
                double dAxessDateTime = 0;
                DateTime dtAxessDateTime = MinDate;
                if (double.TryParse(tcAxessDate, out dAxessDateTime))
                {
                    string sAxessDateTime = dAxessDateTime.ToString("####-##-## ##:##:##");
                    if (!DateTime.TryParse(sAxessDateTime, out dtAxessDateTime)) dtAxessDateTime = MinDate;
                }
                return dtAxessDateTime;
            }
        }
    }
}
