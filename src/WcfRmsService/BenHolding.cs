using System;
using System.Runtime.Serialization;

namespace WcfRmsService
{
    // A client's holding of one scrip (GetHolding).
    [DataContract]
    public class BenHolding
    {
        /// <summary>
        /// Property names are the names on the wire. A member renamed on one side only is left at
        /// its default on the other; it does not fail.
        /// </summary>
        [DataMember] public string ClientCode { get; set; }
        [DataMember] public string ISIN { get; set; }
        [DataMember] public string Symbol { get; set; }
        [DataMember] public double Qty { get; set; }
        [DataMember] public double Rate { get; set; }
        [DataMember] public double Value { get; set; }
    }
}
