/*
 * Loads an XML licence file, by default from the program folder, and reads the customer name from
 * its first CustomerName1 element. VerifyLicense must run first, because it fills the shared
 * document that ReadLicense and CustomerName depend on.
 */
using System.Xml;
using System.Reflection;
using System.IO;

namespace IrisPda.Data
{
    public class XmlLicence
    {
        private string m_CustomerName = string.Empty;

        private XmlDocument m_xmlLicense;

        private bool ExtractLicenseInfo()
        {
            try
            {
                System.Text.StringBuilder SBError = new System.Text.StringBuilder();
                //Get the customer name
                m_CustomerName = ReadLicense("CustomerName1");

                return true;
            }
            catch
            {
                // Clearing the name on failure stops CustomerName from keeping a value from an
                // earlier load.
                m_CustomerName = string.Empty;
                return false;
            }
        }

        public string CustomerName
        {
            get
            {
                return m_CustomerName;
            }
        }

        /// <summary>
        /// Returns the inner text of the first element with this tag name. It returns an empty
        /// string when no document has been loaded or no such element exists.
        /// </summary>
        public string ReadLicense(string node)
        {
            string LicenseLine = string.Empty;
            if (m_xmlLicense != null)
            {
                XmlNode userNode = m_xmlLicense.GetElementsByTagName(node)[0];
                if (userNode != null)
                {
                    LicenseLine = userNode.InnerText;
                }
            }
            return LicenseLine;
        }

        public bool VerifyLicense()
        {
            string LicenseFile = ProgramFolder.PathOf("License.xml");
            return VerifyLicense(LicenseFile);
        }

        public bool VerifyLicense(string licensefile)
        {
            try
            {
                // A fresh document replaces any earlier one, so after a failed Load, ReadLicense
                // returns empty strings.
                m_xmlLicense = new XmlDocument();
                m_xmlLicense.Load(licensefile);
                 return ExtractLicenseInfo();
            }
            catch
            {
                return false;
            }
        }
    }
}
