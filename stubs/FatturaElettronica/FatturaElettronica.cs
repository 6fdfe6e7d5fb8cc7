// Stand-in for the FatturaElettronica library (Italian e-invoice, FatturaPA): reads an invoice XML and checks that
// it has the FatturaElettronica root with its header and at least one body.
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace FatturaElettronica.Impostazioni
{
    public enum Instance
    {
        PA
    }
}

namespace FatturaElettronica
{
    public class FatturaElettronica
    {
        private XElement root;

        private FatturaElettronica()
        {
        }

        public static FatturaElettronica CreateInstance(Impostazioni.Instance instance)
        {
            return new FatturaElettronica();
        }

        public void ReadXml(XmlReader reader)
        {
            root = XDocument.Load(reader).Root;
        }

        /// <summary>What is missing, one line each ("" when valid).</summary>
        public string Error
        {
            get
            {
                List<string> errori = new List<string>();
                if (root == null || root.Name.LocalName != "FatturaElettronica")
                    errori.Add("FatturaElettronica: elemento radice mancante");
                else
                {
                    if (!root.Elements().Any(e => e.Name.LocalName == "FatturaElettronicaHeader"))
                        errori.Add("FatturaElettronicaHeader: obbligatorio");
                    if (!root.Elements().Any(e => e.Name.LocalName == "FatturaElettronicaBody"))
                        errori.Add("FatturaElettronicaBody: obbligatorio");
                }
                return string.Join("\r\n", errori);
            }
        }

        public bool IsValid
        {
            get { return Error.Length == 0; }
        }
    }
}
