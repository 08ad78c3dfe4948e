using System;
using System.Runtime.Serialization;

namespace WcfRmsService
{
    // A client's risk figures, one row of the main views (GetMainView, GetMainViewNot).
    [DataContract]
    public class MainView
    {
        [DataMember] public string Region { get; set; }
        [DataMember] public string Branch { get; set; }
        [DataMember] public string SubBranch { get; set; }
        [DataMember] public string ClientCode { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string REMARKS { get; set; }
        [DataMember] public string DepositFlag { get; set; }
        [DataMember] public double Deposit { get; set; }
        [DataMember] public double Collateral { get; set; }
        [DataMember] public double Unreal { get; set; }
        [DataMember] public double Collateral_Nsecd { get; set; }
        [DataMember] public double Deposit_Nsecd { get; set; }
        [DataMember] public double Deposit_Mcx { get; set; }
        [DataMember] public double Collateral_Mcx { get; set; }
        [DataMember] public double Collateral_Nsefo { get; set; }
        [DataMember] public double Deposit_Nsefo { get; set; }
        [DataMember] public double EqFomtm { get; set; }
        [DataMember] public double CommodityMTM { get; set; }
        [DataMember] public double CurrencyMTM { get; set; }
        [DataMember] public double EqFoPremimum { get; set; }
        [DataMember] public double CommodityPremimum { get; set; }
        [DataMember] public double CurrencyPremimum { get; set; }
        [DataMember] public decimal SpanMargin { get; set; }
        [DataMember] public decimal Exposure { get; set; }
        [DataMember] public double comm_Exposure { get; set; }
        [DataMember] public double Comm_SpanMargin { get; set; }
        [DataMember] public double Curr_Exposure { get; set; }
        [DataMember] public double Curr_SpanMargin { get; set; }
        /// <summary>
        /// The main view's margin column is SpanMargin + Exposure - PreSpanMargin - PreExposure;
        /// for example 1000 + 200 - 300 - 50 gives 850.
        /// </summary>
        [DataMember] public double PreSpanMargin { get; set; }
        [DataMember] public double PreExposure { get; set; }
        /// <summary>
        /// The main view's MTM column adds CashMtm, FoMtm, OpMtm and HoldMtm. A negative value in
        /// any of those four, Deposit, Collateral, CashNetValue or NetOptionValue is drawn white on
        /// red.
        /// </summary>
        [DataMember] public double FoMtm { get; set; }
        [DataMember] public double FoExposure { get; set; }
        [DataMember] public double OpExposure { get; set; }
        [DataMember] public double FoTurnover { get; set; }
        /// <summary>
        /// Totalled in the main view footer at cell 21.
        /// </summary>
        [DataMember] public double FoNetValue { get; set; }
        [DataMember] public double OpMtm { get; set; }
        [DataMember] public double BuyPremium { get; set; }
        [DataMember] public double SellPremium { get; set; }
        [DataMember] public double PremiumNetValue { get; set; }
        [DataMember] public double HoldMtm { get; set; }
        [DataMember] public double NetOptionValue { get; set; }
        [DataMember] public double VAR { get; set; }
        [DataMember] public double CashMtm { get; set; }
        [DataMember] public double CashTurnover { get; set; }
        [DataMember] public double CashNetValue { get; set; }
        [DataMember] public double PreHoldingValue { get; set; }
        [DataMember] public double PreHoldingValueVar { get; set; }
        [DataMember] public double CurHoldingValue { get; set; }
        [DataMember] public double CurHoldingValueVar { get; set; }
        [DataMember] public double Risk { get; set; }
        [DataMember] public double AddLongMargin { get; set; }
        [DataMember] public double AddShortMargin { get; set; }
        [DataMember] public double SplLongMargin { get; set; }
        [DataMember] public double SplShortMargin { get; set; }
        [DataMember] public double CashExposure { get; set; }
        [DataMember] public double Stt { get; set; }
        [DataMember] public double PreOpValue { get; set; }
        [DataMember] public double DayFoMtm { get; set; }
        [DataMember] public double Charges { get; set; }
        [DataMember] public double DayOpMtm { get; set; }
        [DataMember] public double CashExpHol { get; set; }
        [DataMember] public double Ben_Holding { get; set; }
        [DataMember] public double NonPoa_dpholding { get; set; }
        [DataMember] public double Poa_dpholding { get; set; }
        [DataMember] public double DebitDays { get; set; }
        [DataMember] public double NonTradingDays { get; set; }
        [DataMember] public double SaleOpMtm { get; set; }
        [DataMember] public double SaleOpValue { get; set; }
        [DataMember] public double CASHMARGIN { get; set; }
        [DataMember] public double DeliveryMargin { get; set; }
        [DataMember] public double TenderMargin { get; set; }
        [DataMember] public double EXPTIMES { get; set; }
        [DataMember] public double PayoutPending { get; set; }
        [DataMember] public double BfsellPremium { get; set; }
        [DataMember] public double BfsellMtm { get; set; }
        [DataMember] public double PreBuyOpValue { get; set; }
        [DataMember] public double PreHoldingMemberVar { get; set; }
        [DataMember] public double CurHoldingMemberVar { get; set; }
        [DataMember] public double AsmDn { get; set; }
        [DataMember] public double PeakMarginCM { get; set; }
        [DataMember] public double PeakMarginFO { get; set; }
    }
}
