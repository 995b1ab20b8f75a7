// SOAP 1.1 (document/literal, wrapped) over HTTP for the web-service replacements: reads the
// operation and its parameters from the request's Body and writes the <Op>Response/<Op>Result
// answer in the request's namespace, as an .asmx service does.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace ToolServers
{
    public class SoapCall
    {
        public string Operation;
        public XNamespace Namespace;
        public List<XElement> Parameters;

        public string Text(string name, int position)
        {
            XElement e = Parameters.FirstOrDefault(p => p.Name.LocalName == name)
                ?? (position < Parameters.Count ? Parameters[position] : null);
            return e == null ? null : e.Value;
        }

        public int Int(string name, int position)
        {
            string t = Text(name, position);
            return string.IsNullOrEmpty(t) ? 0 : XmlConvert.ToInt32(t);
        }
    }

    public abstract class SoapServer : HttpServer
    {
        protected const string Env = "http://schemas.xmlsoap.org/soap/envelope/";

        protected SoapServer(int port, string dataFile) : base(port, dataFile) { }

        protected override Reply Handle(HttpListenerRequest request, string body)
        {
            if (request.HttpMethod != "POST")
                return new Reply("POST a SOAP 1.1 envelope to this address", status: 405);
            XDocument doc = XDocument.Parse(body);
            // The operation is taken from the Body's first element and the SOAPAction header is
            // ignored, whereas an .asmx service routes by that header by default.
            XElement op = doc.Root.Element(XName.Get("Body", Env)).Elements().First();
            SoapCall call = new SoapCall
            {
                Operation = op.Name.LocalName,
                Namespace = op.Name.Namespace,
                Parameters = op.Elements().ToList()
            };
            try
            {
                object result = Invoke(call);
                return new Reply(Response(call, result), "text/xml; charset=utf-8");
            }
            catch (Exception ex)
            {
                return new Reply(Fault(ex is MissingMethodException ? "soap:Client" : "soap:Server", ex.Message), "text/xml; charset=utf-8", 500);
            }
        }

        /// <summary>Runs the operation; returns its result (string, int, double, bool, DataTable) or throws.</summary>
        protected abstract object Invoke(SoapCall call);

        private static string Response(SoapCall call, object result)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("soap", "Envelope", Env);
                w.WriteStartElement("soap", "Body", Env);
                w.WriteStartElement(call.Operation + "Response", call.Namespace.NamespaceName);
                if (result is DataTable)
                {
                    XmlSerializer s = new XmlSerializer(typeof(DataTable), new XmlRootAttribute(call.Operation + "Result") { Namespace = call.Namespace.NamespaceName });
                    s.Serialize(w, result);
                }
                else if (result != null)
                {
                    w.WriteStartElement(call.Operation + "Result", call.Namespace.NamespaceName);
                    w.WriteString(result is double ? XmlConvert.ToString((double)result)
                        : result is bool ? XmlConvert.ToString((bool)result)
                        : Convert.ToString(result, System.Globalization.CultureInfo.InvariantCulture));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        private static string Fault(string code, string message)
        {
            XNamespace soap = Env;
            return new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Env),
                new XElement(soap + "Body", new XElement(soap + "Fault",
                    new XElement("faultcode", code), new XElement("faultstring", message))))).ToString();
        }
    }
}
