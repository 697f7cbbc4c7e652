<%@ WebService Language="C#" Class="Belrolio.Stubs.UnionEnt" %>
// Stand-in for the union web service (the outside server that BLL.Product.ServerAdd calls through
// the generated SOAP client core/ServerUnion/ent.cs: operation Act(XmlNode), namespace http://tempuri.org/).
// It keeps every <root> document it receives as a file in stubs/union/received/ and answers ActResponse.
using System;
using System.IO;
using System.Web.Services;
using System.Xml;

namespace Belrolio.Stubs
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(Name = "EntSoap", Namespace = "http://tempuri.org/")]
    public class UnionEnt : WebService
    {
        [WebMethod]
        public void Act(XmlNode xml)
        {
            string dir = Server.MapPath("received");
            Directory.CreateDirectory(dir);
            string name = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N") + ".xml";
            File.WriteAllText(Path.Combine(dir, name), xml == null ? "" : xml.OuterXml);
        }
    }
}
