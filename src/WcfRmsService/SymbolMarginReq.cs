/*
 * Carries one scrip and expiry's margin figures over WCF. The minimum span page shows those of a
 * chosen exchange and expiry and derives percentages and lot values from them.
 */
using System;
using System.Runtime.Serialization;

namespace WcfRmsService
{
    // The margin rates of one scrip and expiry of an exchange (GetMarginRequirment).
    [DataContract]
    public class SymbolMarginReq
    {
        [DataMember] public string Exchange { get; set; }
        [DataMember] public string Symbol { get; set; }
        [DataMember] public DateTime Expirydate { get; set; }
        [DataMember] public double Price { get; set; }
        [DataMember] public double LotSize { get; set; }
        /// <summary>
        /// For MCX a lot is valued as Price × LotSize × comultiplier, so 76000 × 1 × 100 gives
        /// 7600000.
        /// </summary>
        [DataMember] public double comultiplier { get; set; }
        [DataMember] public double SpanMargin { get; set; }
        [DataMember] public double ExpMargin { get; set; }
        [DataMember] public double AddLongMargin { get; set; }
        [DataMember] public double AddShortMargin { get; set; }
        [DataMember] public double SplLongMargin { get; set; }
        [DataMember] public double SplShortMargin { get; set; }
    }
}
