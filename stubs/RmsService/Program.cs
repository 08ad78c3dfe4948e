// Stand-in for the RMS service, which can't be had here. A console program that hosts the
// project's own contracts IRmsService and IRmsService1 with ServiceHost and basicHttpBinding on
// http://localhost:8733/RmsService and http://localhost:8733/RmsService1, and answers every
// operation from the records of RmsData.xml beside it. Deposits are updated in memory only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;
using RMSWEBNEW.RmsService1References;
using RMSWEBNEW.RmsServiceReferences;
using WcfRmsService;

namespace RmsService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class RmsService : IRmsService, IRmsService1
    {
        readonly List<XElement> users;
        readonly List<MainView> clients;
        readonly List<FoNetPosition> positions;
        readonly List<BenHolding> holdings;
        readonly List<RmsMarginReport> symbolMargins;
        readonly List<SymbolMarginReq> scripMargins;

        public RmsService(string dataFile)
        {
            XElement data = XDocument.Load(dataFile).Root;
            users = data.Elements("User").ToList();
            clients = Load<MainView>(data, "Client");
            positions = Load<FoNetPosition>(data, "Position");
            holdings = Load<BenHolding>(data, "Holding");
            symbolMargins = Load<RmsMarginReport>(data, "SymbolMargin");
            scripMargins = Load<SymbolMarginReq>(data, "ScripMargin");
        }

        // Each element of that name becomes a T whose members are set from its attributes.
        static List<T> Load<T>(XElement data, string name) where T : new()
        {
            return data.Elements(name).Select(e =>
            {
                T item = new T();
                foreach (XAttribute a in e.Attributes())
                {
                    var p = typeof(T).GetProperty(a.Name.LocalName);
                    p.SetValue(item, Convert.ChangeType(a.Value, p.PropertyType, CultureInfo.InvariantCulture));
                }
                return item;
            }).ToList();
        }

        static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        // ADMIN sees every client, CLIENT only its own, any other type the clients of its branch.
        IEnumerable<MainView> Visible(string userType, string userId)
        {
            if (Same(userType, "ADMIN")) return clients;
            if (Same(userType, "CLIENT")) return clients.Where(c => Same(c.ClientCode, userId));
            return clients.Where(c => Same(c.Branch, userId));
        }

        bool HasPosition(MainView client)
        {
            return positions.Any(p => Same(p.ClientCode, client.ClientCode));
        }

        public string GetLogin(string userName, string password, string flag)
        {
            XElement user = users.FirstOrDefault(u => Same((string)u.Attribute("Id"), userName) && (string)u.Attribute("Password") == password);
            return user == null ? "" : (string)user.Attribute("Type");
        }

        public MainView[] GetMainView(string userType, string userId, string tm)
        {
            return Visible(userType, userId).Where(HasPosition).ToArray();
        }

        public MainView[] GetMainViewNot(string userType, string userId)
        {
            return Visible(userType, userId).Where(c => !HasPosition(c)).ToArray();
        }

        public ExchangeSummary[] GetMarginSummary(string userType, string userId)
        {
            List<MainView> mine = Visible(userType, userId).ToList();
            return new[]
            {
                Summary("NSEFO", mine.Sum(c => (double)c.SpanMargin), mine.Sum(c => (double)c.Exposure)),
                Summary("MCX", mine.Sum(c => c.Comm_SpanMargin), mine.Sum(c => c.comm_Exposure)),
                Summary("NSECD", mine.Sum(c => c.Curr_SpanMargin), mine.Sum(c => c.Curr_Exposure))
            };
        }

        static ExchangeSummary Summary(string exchange, double span, double exposure)
        {
            return new ExchangeSummary { Exchange = exchange, SpanMargin = span, Exposure = exposure, TotalMargin = span + exposure };
        }

        public BenHolding[] GetHolding(string clientCode)
        {
            return holdings.Where(h => Same(h.ClientCode, clientCode)).ToArray();
        }

        public FoNetPosition[] GetCombineNetPositionClient(string clientCode)
        {
            return positions.Where(p => Same(p.ClientCode, clientCode)).ToArray();
        }

        // clientAndSegment is "CODE#SEGMENT"; the client's Deposit becomes the sum of its segments.
        public bool UpdateDeposit(string clientAndSegment, double deposit)
        {
            string[] parts = clientAndSegment.Split('#');
            MainView client = clients.FirstOrDefault(c => Same(c.ClientCode, parts[0]));
            if (client == null || parts.Length != 2) return false;
            switch (parts[1].ToUpper())
            {
                case "NSEFO": client.Deposit_Nsefo = deposit; break;
                case "MCX": client.Deposit_Mcx = deposit; break;
                case "NSECD": client.Deposit_Nsecd = deposit; break;
                default: return false;
            }
            client.Deposit = client.Deposit_Nsefo + client.Deposit_Mcx + client.Deposit_Nsecd;
            return true;
        }

        public RmsMarginReport[] GetSymbolMarginClient(string clientCode)
        {
            return symbolMargins.Where(m => Same(m.ClientCode, clientCode)).ToArray();
        }

        public SymbolMarginReq[] GetMarginRequirment(string userType, string userId, string exchange)
        {
            return scripMargins.Where(m => Same(m.Exchange, exchange)).ToArray();
        }
    }

    static class Program
    {
        static void Main()
        {
            var service = new RmsService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RmsData.xml"));
            var host = new ServiceHost(service);
            // Mono hands a request to the first endpoint whose address starts its URL: RmsService1 goes first.
            host.AddServiceEndpoint(typeof(IRmsService1), new BasicHttpBinding(), "http://localhost:8733/RmsService1");
            host.AddServiceEndpoint(typeof(IRmsService), new BasicHttpBinding(), "http://localhost:8733/RmsService");
            host.Open();
            Console.WriteLine("RMS service stand-in on http://localhost:8733/RmsService and http://localhost:8733/RmsService1");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
