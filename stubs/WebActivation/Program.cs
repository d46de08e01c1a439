// Stand-in for the maker's activation web service (SOAP 1.1 operation checkProgVer at the parameter
// WebActivationUrl), used by LicenseStatusWebServiceHandler: the licence check before each transfer
// (LicenseStatusMessages), the test-licence button and the SFTP configuration read "from the web service"
// (SFTPConfigurationMessages), which send the same request. Every answer is a KOMUNIKAT that ALWAYS refuses the
// licence (STATUS 0 with OPIS) and carries the KONFIGURACJA elements of the NIP asked, taken from the data file
// (configurations.xml), read again on every request.
// Usage: WebActivation [port] [data file]   (defaults: $WEBACTIVATION_PORT or 8077, configurations.xml beside the program)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

static class Program
{
    static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    static readonly XNamespace Wa = "https://activation.example/webactivation";

    static int Main(string[] args)
    {
        string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("WEBACTIVATION_PORT") ?? "8077";
        string dataFile = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "..", "configurations.xml"));
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("WebActivation: http://127.0.0.1:{0}/, data {1}", port, dataFile);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            int status = 200;
            string reply;
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                reply = Answer(XDocument.Parse(body), dataFile);
            }
            catch (Exception e)
            {
                status = 500;
                reply = Envelope(new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", e.Message)));
            }
            Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, context.Request.RawUrl, status);
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    /// <summary>Reads checkProgVer(_daneXML) from the request envelope and builds the response envelope.</summary>
    static string Answer(XDocument request, string dataFile)
    {
        XElement body = request.Root.Element(Soap + "Body");
        XElement call = body?.Element(Wa + "checkProgVer") ?? throw new InvalidOperationException("Nieznana operacja (oczekiwano checkProgVer).");
        XElement message = XElement.Parse((string)call.Element(Wa + "_daneXML") ?? throw new InvalidOperationException("Brak parametru _daneXML."));
        string result = Result(message, dataFile).ToString(SaveOptions.DisableFormatting);
        return Envelope(new XElement(Wa + "checkProgVerResponse", new XElement(Wa + "checkProgVerResult", result)));
    }

    /// <summary>The inner result for one KOMUNIKAT (NIP, KOD_AKTYWACYJNY, TYP, VER).</summary>
    static XElement Result(XElement message, string dataFile)
    {
        string nip = Digits((string)message.Element("NIP"));
        // Licence: always refused.
        var result = new XElement("KOMUNIKAT",
            new XElement("NIP", (string)message.Element("NIP")),
            new XElement("STATUS", "0"),
            new XElement("OPIS", "Brak licencji programu dla podanego NIP i kodu aktywacyjnego."));
        // Configurations of the NIP, from the data file.
        XDocument data = XDocument.Load(dataFile);
        foreach (XElement firm in data.Root.Elements().Where(f => Digits((string)f.Attribute("NIP")) == nip))
            result.Add(firm.Elements());
        return result;
    }

    static string Digits(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());

    static string Envelope(XElement content) => "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
        new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", content)).ToString(SaveOptions.DisableFormatting);
}
