/*
 * Holds one symbol's margin figures for an Expirydate as settable properties: SpanMargin,
 * ExpMargin and TotalMargin, their lot and per forms, LotSize, Price, LotValue and the long and
 * short margins. It computes nothing, so any relation between totals and parts is up to whoever
 * fills it.
 */
using System;
using System.Web;

namespace RMSWEBNEW
{
    public class SymbolMargin
    {
        public string Symbol { get; set; }
        public DateTime Expirydate { get; set; }
        public double SpanMargin { get; set; }
        public double ExpMargin { get; set; }
        public double TotalMargin { get; set; }
        public double SpanMarginlot { get; set; }
        public double ExpMarginlot { get; set; }
        public double TotalMarginlot { get; set; }
        public double Spanper { get; set; }
        public double expper { get; set; }
        public double Totalper { get; set; }
        public double LotSize { get; set; }
        public double Price { get; set; }
        public double LotValue { get; set; }
        public double AddLongMargin { get; set; }
        public double AddShortMargin { get; set; }
        public double SplShortMargin { get; set; }
        public double SplLongMargin { get; set; }
    }
}
