/*
 * Carries one futures and options position row over WCF, serialized under its property names. The
 * net position and unhedged pages list these rows for a single client.
 */
using System;
using System.Runtime.Serialization;

namespace WcfRmsService
{
    // A client's F&O position (GetCombineNetPositionClient), in the column order of NetPosition.aspx.
    [DataContract]
    public class FoNetPosition
    {
        [DataMember] public string ClientCode { get; set; }
        [DataMember] public string Exchange { get; set; }
        [DataMember] public string Symbol { get; set; }
        [DataMember] public string InstrumentType { get; set; }
        [DataMember] public DateTime ExpiryDate { get; set; }
        [DataMember] public double StrikePrice { get; set; }
        [DataMember] public string OptionType { get; set; }
        [DataMember] public double BuyQty { get; set; }
        [DataMember] public double BuyValue { get; set; }
        [DataMember] public double SellQty { get; set; }
        [DataMember] public double SellValue { get; set; }
        /// <summary>
        /// The net position grid totals this, DayNetQty, NetQty, NetValue and MTM in its footer at
        /// cells 11, 12, 14, 15 and 17, matching the member order.
        /// </summary>
        [DataMember] public double DayNetValue { get; set; }
        [DataMember] public double DayNetQty { get; set; }
        [DataMember] public double BfQty { get; set; }
        [DataMember] public double NetQty { get; set; }
        [DataMember] public double NetValue { get; set; }
        [DataMember] public double LTP { get; set; }
        [DataMember] public double MTM { get; set; }
    }
}
