/*
 * Declares the main RMS WCF contract and a client proxy for it. Each proxy method passes its
 * arguments unchanged to ClientBase's Channel and returns the service's answer, so results and
 * faults come from the far end. The arrays returned hold the WcfRmsService data contracts, which
 * both sides serialize under the same member names.
 */
using System.ServiceModel;
using WcfRmsService;
using RMSWEBNEW.RmsServiceReferences;

namespace RMSWEBNEW.RmsServiceReferences
{
    // The RMS service's main contract: logins, client views, positions, holdings and deposits.
    [ServiceContract]
    public interface IRmsService
    {
        [OperationContract]
        string GetLogin(string userName, string password, string flag);

        [OperationContract]
        MainView[] GetMainView(string userType, string userId, string tm);

        [OperationContract]
        MainView[] GetMainViewNot(string userType, string userId);

        [OperationContract]
        ExchangeSummary[] GetMarginSummary(string userType, string userId);

        [OperationContract]
        BenHolding[] GetHolding(string clientCode);

        [OperationContract]
        FoNetPosition[] GetCombineNetPositionClient(string clientCode);

        [OperationContract]
        bool UpdateDeposit(string clientAndSegment, double deposit);
    }
}

namespace RMSWEBNEW
{
    // WCF client of IRmsService, built from the client endpoint of that name in Web.config.
    public class RmsServiceClient : ClientBase<IRmsService>, IRmsService
    {
        /// <summary>
        /// The name must match a client endpoint element in the configuration, from which
        /// ClientBase takes the address and binding.
        /// </summary>
        public RmsServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public string GetLogin(string userName, string password, string flag)
        {
            return Channel.GetLogin(userName, password, flag);
        }

        public MainView[] GetMainView(string userType, string userId, string tm)
        {
            return Channel.GetMainView(userType, userId, tm);
        }

        public MainView[] GetMainViewNot(string userType, string userId)
        {
            return Channel.GetMainViewNot(userType, userId);
        }

        public ExchangeSummary[] GetMarginSummary(string userType, string userId)
        {
            return Channel.GetMarginSummary(userType, userId);
        }

        public BenHolding[] GetHolding(string clientCode)
        {
            return Channel.GetHolding(clientCode);
        }

        public FoNetPosition[] GetCombineNetPositionClient(string clientCode)
        {
            return Channel.GetCombineNetPositionClient(clientCode);
        }

        public bool UpdateDeposit(string clientAndSegment, double deposit)
        {
            return Channel.UpdateDeposit(clientAndSegment, deposit);
        }
    }
}
