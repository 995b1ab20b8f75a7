// Replacements, on 127.0.0.1, for the servers the tool DLL (CyteRo) talks to, and stand-ins for
// its serial devices. Run one per command line; see README ("Replacements for the tool DLL's
// servers and devices").
using System;
using System.Globalization;
using System.Threading;

namespace ToolServers
{
    public static class Program
    {
        private const string Usage =
            "usage: ToolServers.exe update [port] [data file]       update web service (Service1.asmx, SOAP)\n" +
            "       ToolServers.exe pos [port] [data file]          POS online web service (PosService.asmx, SOAP)\n" +
            "       ToolServers.exe crm [port] [data file]          CRM JSON API (api/Utilities/...)\n" +
            "       ToolServers.exe sms [port] [data file]          SMS gateway (/send, /balance)\n" +
            "       ToolServers.exe consumption [port] [data file]  consumption XML API (/consumption)\n" +
            "       ToolServers.exe time [port]                     internet time (/api/timezone/Area/City)\n" +
            "       ToolServers.exe receipts [port] [data file]     digital-receipt websocket (/receipts)\n" +
            "       ToolServers.exe display                         customer pole display on a pseudo-terminal\n" +
            "       ToolServers.exe scale [weight]                  scale on a pseudo-terminal (type a new weight to change it)";

        public static int Main(string[] args)
        {
            if (args.Length == 0) { Console.Error.WriteLine(Usage); return 2; }
            int port;
            int.TryParse(args.Length > 1 ? args[1] : "", out port);
            string data = args.Length > 2 ? args[2] : args[0] + ".xml";
            switch (args[0])
            {
                case "update": Serve(new UpdateService(args.Length > 1 ? port : 8091, data), "/Service1.asmx"); break;
                case "pos": Serve(new PosService(args.Length > 1 ? port : 8092, data), "/PosService.asmx"); break;
                case "crm": Serve(new CrmApi(args.Length > 1 ? port : 5000, data), "/api/Utilities/"); break;
                case "sms": Serve(new SmsGateway(args.Length > 1 ? port : 8093, data), "/send?user=&pass=&sender=&to=&msg=  and  /balance?user=&pass="); break;
                case "consumption": Serve(new ConsumptionApi(args.Length > 1 ? port : 8094, data), "/consumption"); break;
                case "time": Serve(new TimeServer(args.Length > 1 ? port : 8095), "/api/timezone/Asia/Jerusalem"); break;
                case "receipts":
                    {
                        ReceiptSocket s = new ReceiptSocket(args.Length > 1 ? port : 8096, data);
                        s.Start();
                        Console.WriteLine("receipt websocket on " + s.Url + ", data in " + data);
                        Thread.Sleep(Timeout.Infinite);
                        break;
                    }
                case "display":
                    {
                        CustomerDisplay d = new CustomerDisplay();
                        d.Start();
                        Console.WriteLine("customer display on " + d.PortName);
                        Thread.Sleep(Timeout.Infinite);
                        break;
                    }
                case "scale":
                    {
                        SerialScale s = new SerialScale { Weight = args.Length > 1 ? double.Parse(args[1], CultureInfo.InvariantCulture) : 0 };
                        s.Start();
                        Console.WriteLine("scale on " + s.PortName + ", weight " + SerialScale.Format(s.Weight).Trim());
                        string line;
                        while ((line = Console.ReadLine()) != null)
                        {
                            double w;
                            if (double.TryParse(line.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out w)) s.Weight = w;
                            Console.WriteLine("weight " + SerialScale.Format(s.Weight).Trim());
                        }
                        Thread.Sleep(Timeout.Infinite);
                        break;
                    }
                default:
                    Console.Error.WriteLine(Usage);
                    return 2;
            }
            return 0;
        }

        private static void Serve(HttpServer server, string path)
        {
            server.Start();
            Console.WriteLine(server.GetType().Name + " on " + server.BaseUrl + path + ", data in " + server.DataFile);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
