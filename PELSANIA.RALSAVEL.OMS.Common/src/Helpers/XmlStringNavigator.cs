using System;
using System.IO;
using System.Xml.XPath;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    /// <summary>
    /// Strumien reprezentujacy fragment XML
    /// </summary>
    public class XmlStringNavigator : IDisposable
    {
        private StringReader stringReader = null;

        public string XmlString { get; private set; }

        public XPathNavigator DocumentPathNavigator { get; private set; }

        /// <summary>
        /// Tworzy obiekt typu XmlStringNavigator
        /// </summary>
        /// <param name="xmlString">Tekst XML</param>
        public XmlStringNavigator(string xmlString)
        {
            // A null xmlString throws ArgumentNullException here.
            stringReader = new StringReader(xmlString);

            XmlString = xmlString;
            // XPathDocument reads the whole text here, so later queries do not depend on the
            // reader; malformed XML throws at this point.
            DocumentPathNavigator = XPathNavigableHelper.CreateNavigatorAndInitializeFPU(new XPathDocument(stringReader));
        }

        /// <summary>
        /// Destruktor zwalniajacy zasoby.
        /// </summary>
        ~XmlStringNavigator()
        {
            Dispose(false);
        }

        /// <summary>
        /// Zwalnianie zasobow.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Zwolnienie zasobow.
        /// </summary>
        /// <param name="disposing">Czy wywolanie z destruktora czy Dispose.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The reader is touched only on an explicit Dispose; from the finalizer it may already
            // have been finalized.
            if (disposing)
            {
                if (stringReader != null)
                {
                    stringReader.Dispose();
                    // Clearing the field makes repeated Dispose calls harmless.
                    stringReader = null;
                }
            }
        }
    }
}
