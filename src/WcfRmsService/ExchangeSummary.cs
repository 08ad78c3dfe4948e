using System;
using System.Runtime.Serialization;

namespace WcfRmsService
{
    // The margins of one exchange over a user's clients (GetMarginSummary).
    [DataContract]
    public class ExchangeSummary
    {
        [DataMember] public string Exchange { get; set; }
        [DataMember] public double SpanMargin { get; set; }
        [DataMember] public double Exposure { get; set; }
        [DataMember] public double TotalMargin { get; set; }
    }
}
