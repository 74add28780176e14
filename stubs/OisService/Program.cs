/*
 * Stand-in for the OIS web service that brasavel.ExporterToOIS.OisExporter and the OIS test window
 * send files to through WebServiceClient<IOisWebServiceClientChannel> (WCF, SOAP 1.2 with
 * WS-Addressing, UTF-8 text over HTTP); the real server is outside and can't be had here.
 *
 *   mono OisService.exe --url http://localhost:8080/OisService/ --dir <folder>
 *
 * Answers AnonymousFileSave(nameFile, content): content is Base64 of zlib data (RFC 1950); it is
 * decoded and inflated, and the file is stored as <folder>/<nameFile>, so a run can read back what
 * was sent. The answer is true when the file was stored, false when content does not decode. Prints
 * "ready <url>" once it listens, then answers until killed.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace OisService
{
    public static class Program
    {
        static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        static readonly XNamespace Addressing = "http://www.w3.org/2005/08/addressing";
        /// <summary>The contract namespace of IOisWebServiceClientChannel.</summary>
        static readonly XNamespace Service = "http://www.webservices.example/WebServices/";

        public static int Main(string[] args)
        {
            string url = null, dir = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--url") url = args[++i];
                else if (args[i] == "--dir") dir = args[++i];
            }
            if (url == null || dir == null)
            {
                Console.Error.WriteLine("usage: OisService.exe --url http://localhost:8080/OisService/ --dir <folder>");
                return 2;
            }
            Directory.CreateDirectory(dir);
            var listener = new HttpListener();
            listener.Prefixes.Add(url.EndsWith("/") ? url : url + "/");
            listener.Start();
            Console.WriteLine("ready " + url);
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context, dir);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
            }
        }

        static void Answer(HttpListenerContext context, string dir)
        {
            XDocument request;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                request = XDocument.Load(reader);
            XElement call = request.Root.Element(Soap + "Body").Elements().First();
            if (call.Name != Service + "AnonymousFileSave")
            {
                Reply(context, 500, new XElement(Soap + "Fault",
                    new XElement(Soap + "Code", new XElement(Soap + "Value", "s:Sender")),
                    new XElement(Soap + "Reason", new XElement(Soap + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), "Unknown operation " + call.Name.LocalName))), null);
                return;
            }
            string nameFile = Path.GetFileName((string)call.Element(Service + "nameFile"));
            string content = (string)call.Element(Service + "content") ?? "";
            bool stored = false;
            try
            {
                byte[] file = Inflate(Convert.FromBase64String(content));
                File.WriteAllBytes(Path.Combine(dir, nameFile), file);
                stored = true;
                Console.WriteLine("stored {0} ({1} bytes)", nameFile, file.Length);
            }
            catch (Exception e) when (e is FormatException || e is InvalidDataException)
            {
                Console.WriteLine("not stored {0}: {1}", nameFile, e.Message);
            }
            Console.Out.Flush();
            string messageId = (string)request.Root.Element(Soap + "Header")?.Element(Addressing + "MessageID");
            Reply(context, 200, new XElement(Service + "AnonymousFileSaveResponse",
                new XElement(Service + "AnonymousFileSaveResult", stored ? "true" : "false")), messageId);
        }

        /// <summary>zlib data: a 2-byte header, deflate data, then an Adler-32 checksum that is checked.</summary>
        static byte[] Inflate(byte[] zlib)
        {
            if (zlib.Length < 6 || (zlib[0] & 0x0F) != 8 || ((zlib[0] << 8) | zlib[1]) % 31 != 0)
                throw new InvalidDataException("not zlib data");
            byte[] data;
            using (var output = new MemoryStream())
            {
                using (var deflate = new DeflateStream(new MemoryStream(zlib, 2, zlib.Length - 6), CompressionMode.Decompress))
                    deflate.CopyTo(output);
                data = output.ToArray();
            }
            uint a = 1, b = 0;
            foreach (byte x in data)
            {
                a = (a + x) % 65521;
                b = (b + a) % 65521;
            }
            uint expected = (uint)(zlib[zlib.Length - 4] << 24 | zlib[zlib.Length - 3] << 16 | zlib[zlib.Length - 2] << 8 | zlib[zlib.Length - 1]);
            if (((b << 16) | a) != expected)
                throw new InvalidDataException("zlib checksum does not match");
            return data;
        }

        static void Reply(HttpListenerContext context, int status, XElement body, string relatesTo)
        {
            var header = new XElement(Soap + "Header");
            if (relatesTo != null)
                header.Add(new XElement(Addressing + "RelatesTo", relatesTo));
            var envelope = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "s", Soap.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "a", Addressing.NamespaceName),
                header, new XElement(Soap + "Body", body));
            byte[] bytes = new UTF8Encoding(false).GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/soap+xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
