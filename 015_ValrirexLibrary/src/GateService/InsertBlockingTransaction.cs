/*
 * Defines gate service kinds, with Unknown as the zero default, and a bool-returning delegate
 * signature for inserting blocking transactions.
 */
using System;

namespace Valrirex.Library.GateService
{
    public enum GateServiceType
    {
        Unknown = 0,
        AxessEP = 1,
        SkiDataDTA = 2,
    }

    public delegate bool InsertBlockingTransaction(SiriusSql sqlWrite, string sRFSerial, DateTime dtStart, string cSource, long nPassNo, long nGuestNo, bool bBlock);
}
