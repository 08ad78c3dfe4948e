using System.ServiceModel;
using WcfRmsService;
using RMSWEBNEW.RmsService1References;

namespace RMSWEBNEW.RmsService1References
{
    // The RMS service's margin contract: symbol margins of a client and scrip margins of an exchange.
    [ServiceContract]
    public interface IRmsService1
    {
        [OperationContract]
        RmsMarginReport[] GetSymbolMarginClient(string clientCode);

        [OperationContract]
        SymbolMarginReq[] GetMarginRequirment(string userType, string userId, string exchange);
    }
}

namespace RMSWEBNEW
{
    // WCF client of IRmsService1, built from the client endpoint of that name in Web.config.
    public class RmsService1Client : ClientBase<IRmsService1>, IRmsService1
    {
        public RmsService1Client(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public RmsMarginReport[] GetSymbolMarginClient(string clientCode)
        {
            return Channel.GetSymbolMarginClient(clientCode);
        }

        public SymbolMarginReq[] GetMarginRequirment(string userType, string userId, string exchange)
        {
            return Channel.GetMarginRequirment(userType, userId, exchange);
        }
    }
}
