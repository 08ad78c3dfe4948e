/*
 * Carries one symbol's margin row for a client over WCF. The margin page shows VarMargin + Span +
 * ExpMargin for each row and totals all six numeric members in its footer.
 */
using System;
using System.Runtime.Serialization;

namespace WcfRmsService
{
    // A client's margin on one symbol (GetSymbolMarginClient).
    [DataContract]
    public class RmsMarginReport
    {
        [DataMember] public string ClientCode { get; set; }
        [DataMember] public string Symbol { get; set; }
        [DataMember] public double VarMargin { get; set; }
        [DataMember] public double CashMtm { get; set; }
        [DataMember] public double Span { get; set; }
        [DataMember] public double ExpMargin { get; set; }
        [DataMember] public double Fomtm { get; set; }
        [DataMember] public double OptMtm { get; set; }
    }
}
