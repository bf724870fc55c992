/*
 * Defines every activity kind as one enum whose members carry explicit integer values, grouped
 * into numeric blocks by area. Guest and photo events sit below 100, and pass, validation and
 * revenue events are in the 100s. Bookings, rentals, liability, seats and fingerprints run from
 * 200 to 600, point-of-sale and device events start at 1010, and operator, security,
 * import/export, report and notification events start at 2010. Because every value is written out,
 * adding a member never shifts existing ones, but renumbering one changes the integer it converts
 * to.
 */
namespace Valrirex.Library
{
    /// <summary>
    /// No member has the value 0, so default(ActivityTypes) or an unassigned field holds a value
    /// that matches no named member, and Enum.IsDefined returns false for it.
    /// </summary>
    public enum ActivityTypes
    {
        NewGuest = 1,
        ModifyGuest = 2,
        DeleteGuest = 3,
        DeleteDuplicate = 4,

        IdCardPrinted = 5,
        NotifyGuestOnSale = 6,
        NotifyGuestOnReservation = 7,

        GuestDataTruncatedByApi = 8,
        AddressDataTruncatedByApi = 9,

        FirstPhoto = 10,
        RetakePhoto = 11,
        ExternalPhoto = 12,

        ModifyBookingPrefs = 20,
        ModifyRentalPrefs = 30,

        /// <summary>
        /// PaymentPlanPayment (40) and PaymentPlanDeclined (41) are separate members from
        /// PaymentPlanPaymentApproved (1310) and PaymentPlanPaymentDeclined (1311), so a comparison
        /// against one never matches the other.
        /// </summary>
        PaymentPlanPayment = 40,
        PaymentPlanDeclined = 41,

        PhotoExternallyUpdated = 51,
        PhotoPushedToExternalLocation = 52,

        NewPass = 100,
        ModifyPass = 101,
        RenewPass = 102,
        RejoinPass = 103,
        PassValidDatesUpdatedDueToRenewalOrLevelChange = 104,
        FirstPrintPass = 105,
        RePrintPass = 106,
        IndividualMemberBenefitManuallyAdjusted = 107,

        ValidatePass = 110,
        InvalidPassScan = 111,
        SubsequentPassScan = 112,
        TrickledPassTicketOverLimit = 113,
        ErrorInValidationRevenueRecognition = 114,
        NotifyGuestValidatedAtSalespoint = 115,
        NotifyGuestValidatedAtScannerGate = 116,
        NotifyGuestSubsequentValidated = 117,
        MemberBenefitRedeemed = 118,
        /// <summary>
        /// ZeroOutPassUnits is 120 and the next block starts at 123, so 119, 121 and 122 have no
        /// member; casting one of those integers still yields an ActivityTypes value, just not a
        /// named one.
        /// </summary>
        ZeroOutPassUnits = 120,

        RevenueRecognitionValidationMovedNoRevenue = 123,
        ErrorInExpiredPassRevenueRecognition = 124,
        ExpiredPassRevenueRecognitionNoRevenueFound = 125,
        /// <summary>
        /// Refund and exchange handling come in pairs, with the error member at the even number and
        /// its success counterpart one above it (126/127, 128/129).
        /// </summary>
        ErrorInRefundedPassRevenueRollBack = 126,
        RefundedPassRevenueRolledBack = 127,
        ErrorInExchangedPassDeferredRevenueBalanceTransfer = 128,
        ExchangedPassDeferredRevenueBalanceTransferred = 129,

        TransferScanActivity = 130,

        PassUnblockedDueToLiabilityFormAcceptance = 140,
        PassReBlockedDueToLiabilityFormAcceptanceRemoval = 141,

        AxessPassEncoded = 150,
        AxessPassReloaded = 151,
        AxessSwipeOnlyEncode = 152,
        AxessEncodingFailure = 153,
        AxessPickupBoxFulfillment = 154,
        AxessPickupBoxOemFulfillment = 155,

        SkiDataDataCarrierNumberAssigned = 160,
        SkiDataPermissionSerialNumberAssigned = 161,

        SkioskFulfillment = 164,

        ThirdPartyNumberTpnumVoided = 170,
        ThirdPartyNumberTpnumRefund = 171,
        ThirdPartyNumberTpnumExchange = 172,
        ThirdPartyNumberTpnumCashOut = 173,
        ThirdPartyNumberTpnumModificationUpgrade = 175,

        /// <summary>
        /// The valid and invalid pass members for each of the two third-party sources are adjacent,
        /// valid first: 178/179 and 180/181.
        /// </summary>
        IkonThirdPartyNumberTpnumValidPass = 178,
        IkonThirdPartyNumberTpnumInvalidPass = 179,
        IntercardThirdPartyNumberTpnumValidPass = 180,
        IntercardThirdPartyNumberTpnumInvalidPass = 181,

        /// <summary>
        /// Bookings use 200 to 202 and rentals start at 300, each with new, modify and cancel as
        /// its first three numbers, so 200 and 300 line up as the creation events.
        /// </summary>
        NewBooking = 200,
        ModifyBooking = 201,
        CancelBooking = 202,

        NewRental = 300,
        ModifyRental = 301,
        CancelRental = 302,
        /// <summary>
        /// Within rentals, checkout, return, loss and storage sit at 310, 320, 340 and 370, so
        /// related members such as 321 and 341 to 343 fit inside each decade.
        /// </summary>
        CheckedOutRental = 310,
        ReturnedRental = 320,        
        ReturnedAllRentalItems = 321,
        LostRental = 340,
        StolenRental = 341,
        FoundLostRental = 342,
        RecoveredStolenRental = 343,
        StoredRentalItem = 370,
        UnstoredRentalItem = 371,

        LiabilityAccepted = 400,
        LiabilityWaiverBypassed = 401,
        LiabilityAcceptance400Invalidated = 402,
        PriorLiabilityAcceptanceRemoved = 403,

        TilaAccepted = 410,

        ReservedSeatAssigned = 500,
        ReservedSeatCancelled = 501,

        FingerprintCollected = 600,
        FingerprintUpdated = 601,
        FingerprintDeleted = 602,

        /// <summary>
        /// Point-of-sale and device events use one decade per area: sale clearing in the 1010s,
        /// drawer and cash in the 1020s, printing in the 1210s and the bill acceptor in the 1220s.
        /// </summary>
        ClearSale = 1010,
        ClearLineItem = 1011,
        KioskErrorCleared = 1012,

        PopDrawer = 1020,
        CloseoutCorrection = 1021,
        CashThresholdReached = 1023,
        SkimOccurred = 1024,

        ReprintTicketOrVoucher = 1040,

        UnforwardedRecordsDuplicatesSqlErrors = 1050,
        LocalDataInSync = 1051,

        VoidItem = 1060,

        CallForHelp = 1070,
        CancelCallForHelp = 1071,

        RecallSale = 1110,
        SaveSale = 1120,
        TransferTable = 1130,

        PrinterPaperJam = 1210,
        OutOfPaper = 1211,
        OutOfTonerInk = 1212,
        PrinterError = 1213,
        TicketStockIsLow = 1214,
        TicketStockReloaded = 1215,

        /// <summary>
        /// The bill acceptor block fills all ten numbers from 1220 to 1229, so a new acceptor
        /// member cannot join this decade.
        /// </summary>
        BillAcceptorGotAnInvalidCommand = 1220,
        BillAcceptorFailed = 1221,
        CheatingSuspected = 1222,
        BillRejected = 1223,
        BillJammed = 1224,
        BillCollectorCassetteIsNotPresent = 1225,
        BillInserted = 1226,
        BillCollectorThresholdReached = 1227,
        BillCollectorFull = 1228,
        BillCollectorEmptied = 1229,

        /// <summary>
        /// Approved and declined alternate for both payment-plan payments (1310/1311) and
        /// auto-renewal (1314/1315), with the two notification members between them.
        /// </summary>
        PaymentPlanPaymentApproved = 1310,
        PaymentPlanPaymentDeclined = 1311,
        PaymentPlanPendingPaymentNotification = 1312,
        PendingRenewalNotification = 1313,
        AutoRenewalApproved = 1314,
        AutoRenewalDeclined = 1315,

        /// <summary>
        /// Each revenue recognition failure has a reprocessed member one above it: 1320/1321 for
        /// validation and 1322/1323 for expiration.
        /// </summary>
        RevenueRecognitionUponValidationFailed = 1320,
        RevenueRecognitionUponValidationReprocessed = 1321,
        RevenueRecognitionUponExpirationFailed = 1322,
        RevenueRecognitionUponExpirationReprocessed = 1323,

        ThirdPartyValidationFailed = 1330,
        ThirdPartyValidationCouldNotCreateAccessRecord = 1331,

        WebSalesHostErrorInitialError = 1350,
        WebSalesHostErrorReprocessError = 1351,

        /// <summary>
        /// Operator administration spans 2010 to 2050, one decade per concern: creation,
        /// visibility, lock state, password or swipe, and roles.
        /// </summary>
        OperatorCreated = 2010,
        OperatorDeleted = 2011,

        OperatorHiddenDisabled = 2020,
        OperatorUnhidden = 2021,

        OperatorLoginLocked = 2030,
        OperatorLoginUnlockedManually = 2031,

        OperatorPasswordChangedUser = 2040,
        OperatorPasswordResetAdmin = 2041,
        OperatorSwipeSet = 2042,

        OperatorSecurityRolesChanged = 2050,

        ApplicationUpdatedFromVersionXToY = 2100,
        ApplicationStarted = 2101,
        ApplicationShutdown = 2102,

        UserLoginSuccessful = 2110,
        UserLoginUnsuccessful = 2111,
        UserUnlockedApplication = 2112,
        InactivityTimeoutLoginFailed = 2113,
        UserLogout = 2115,
        UserSwipeLoginSuccessful = 2116,
        UserSwipeLoginUnsuccessful = 2117,

        UserCardAuthorizationSuccessful = 2120,
        UserCardAuthorizationUnsuccessful = 2121,
        UserBatchInquirySuccessful = 2122,
        UserBatchInquiryUnsuccessful = 2123,
        UserBatchSettlementSuccessful = 2124,
        UserBatchSettlementUnsuccessful = 2125,
        UserViewOfCardDataUnmasked = 2130,

        RoleSecurityFailed = 2140,
        RoleSecurityOverrideFailed = 2142,
        RoleSecurityOverrideSucceeded = 2143,

        GuestCreditCardCreditCardAssociatedWithAGuest = 2150,
        CardOnFileCreditCardAssociatedWithASale = 2160,
        ResortChargeCreditCardAssociatedWithAPass = 2170,
        PrunedAllGuestCreditCardNumbersOnFile = 2175,
        PrunedAllAutoPaymentCardNumbersOnFile = 2176,
        InactivityTimeout = 2180,

        CreditCardProcessingOptions = 2210,
        SecurityRolePermissions = 2220,
        GeneratedNewPiiSymmetricKeyForPiiEncryption = 2250,
        ChangeToApplicationSecurityEnvironmentSettings = 2260,

        InventoryUnitCostManuallyAdjusted = 2301,

        ViewingOfTheLogFile = 2410,
        ModificationOfTheLogFile = 2420,
        DeletePurgeOfTheLogFile = 2430,

        GuestWebPasswordSet = 2510,
        GuestWebPasswordClear = 2520,

        /// <summary>
        /// Ad hoc exports and imports each use four members in the order automated success, manual
        /// success, automated failure, manual failure; accounting exports at 2611 to 2614 repeat
        /// that order.
        /// </summary>
        AdHocExportAutomatedSuccessful = 2601,
        AdHocExportManualSuccessful = 2602,
        AdHocExportAutomatedFailed = 2603,
        AdHocExportManualFailed = 2604,
        AdHocImportAutomatedSuccessful = 2605,
        AdHocImportManualSuccessful = 2606,
        AdHocImportAutomatedFailed = 2607,
        AdHocImportManualFailed = 2608,
        SyncStagingImportSuccessful = 2609,
        SyncStagingImportFailed = 2610,

        AccountingExportAutomatedSuccessful = 2611,
        AccountingExportManualSuccessful = 2612,
        AccountingExportAutomatedFailed = 2613,
        AccountingExportManualFailed = 2614,

        /// <summary>
        /// This block orders its members export success, export failure, import success, import
        /// failure, which differs from the ad hoc blocks above.
        /// </summary>
        ElavonAccountUpdaterExportSuccessful = 2621,
        ElavonAccountUpdaterExportFailed = 2622,
        ElavonAccountUpdaterImportSuccessful = 2623,
        ElavonAccountUpdaterImportFailed = 2624,

        ViewExecuteReport = 2650,
        NewReportDefinitionUploaded = 2660,
        ReportDefinitionUpdated = 2661,

        /// <summary>
        /// The trailing comma after the last member is allowed and lets another member be appended
        /// without editing this line.
        /// </summary>
        NotificationMessageSubmitted = 3000,
        NotificationMessageSent = 3001,
        NotificationMessageNotSentError = 3002,
    }
}
