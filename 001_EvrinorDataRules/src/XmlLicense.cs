/*
 * Signs XML licence documents with an RSA key and later checks that signature, keeping the
 * verified document and a date taken from the licence file's timestamp. Both sides share the key
 * in m_RSA. CreateLicense needs a private key, either generated or set through KeyPairXml, while
 * VerifyLicense only needs the public part loaded through LoadPublicKey. A successful
 * VerifyLicense stores the parsed document for ReadLicense and a date for InstallDate, so those
 * two are only meaningful after it; a failed check clears both.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Evrinor.Data.Rules
{
    public class XmlLicense
    {
        /// <summary>
        /// Holds the signing or verifying key; the constructor places its key container in the
        /// machine key store rather than the user's profile.
        /// </summary>
        private RSACryptoServiceProvider m_RSA;
        /// <summary>
        /// The last licence whose signature checked out; null before any check and after a failed
        /// one.
        /// </summary>
        private XmlDocument m_xmlLicense;
        /// <summary>
        /// Date derived from the licence file's last-write time during verification; MinValue until
        /// a check succeeds.
        /// </summary>
        private DateTime m_dateCheck = DateTime.MinValue;
        /// <summary>
        /// A fixed time of day of 1 minute 34 seconds, which VerifyLicense adds to midnight and
        /// InstallDate compares against.
        /// </summary>
        private TimeSpan m_ts = new TimeSpan(0, 0, 1, 34);

        public XmlLicense()
        {
            var cp = new CspParameters();
            cp.Flags = CspProviderFlags.UseMachineKeyStore;
            m_RSA = new RSACryptoServiceProvider(cp);
        }

        public string KeyPairXml
        {
            get
            {
                // Passing true exports the private parameters too, so this string can sign
                // licences.
                return m_RSA.ToXmlString(true);
            }
            set
            {
                // Replaces the current key; a public-only string leaves an instance that can
                // verify but not sign.
                m_RSA.FromXmlString(value);
            }
        }

        public void SavePublicKey(string keyfile)
        {
            // Overwrites any existing file at keyfile.
            StreamWriter sw = new StreamWriter(keyfile);
            try
            {
                // Passing false exports only the public parameters, which is all VerifyLicense
                // needs.
                sw.Write(m_RSA.ToXmlString(false));
            }
            catch (Exception ex)
            {
                throw new IOException("Could not save public key.", ex);
            }
            finally
            {
                sw.Flush();
                sw.Close();
            }
        }

        public void LoadPublicKey(Stream keystream)
        {
            try
            {
                // Closing this reader also closes the caller's stream.
                StreamReader sr = new StreamReader(keystream);
                string xmlkey = sr.ReadToEnd();
                sr.Close();
                m_RSA.FromXmlString(xmlkey);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Could not load public key.", ex);
            }
        }

        public void LoadPublicKey(string keyfile)
        {
            try
            {
                StreamReader sr = new StreamReader(keyfile);
                string xmlkey = sr.ReadToEnd();
                sr.Close();
                m_RSA.FromXmlString(xmlkey);
            }
            catch (Exception ex)
            {
                throw new IOException("Could not load public key", ex);
            }
        }

        public void CreateLicense(XmlDocument xmldoc, string licensefile)
        {
            var signedXml = new SignedXml(xmldoc);
            signedXml.SigningKey = m_RSA;

            signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigCanonicalizationUrl;

            // An empty URI references the whole document. The enveloped transform leaves out the
            // Signature element itself, so appending it after signing does not change the digest.
            var reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform(false));
            signedXml.AddReference(reference);

            signedXml.ComputeSignature();

            XmlElement xmlDigitalSignature = signedXml.GetXml();
            // The signature becomes the last child of the root element, where VerifyLicense later
            // finds it by name.
            xmldoc.DocumentElement.AppendChild(xmlDigitalSignature);

            var xmlTextWriter = new XmlTextWriter(licensefile, null);
            xmlTextWriter.Formatting = Formatting.Indented;
            try
            {
                xmldoc.WriteTo(xmlTextWriter);
            }
            finally
            {
                xmlTextWriter.Flush();
                xmlTextWriter.Close();
                // Both timestamps are set to today's midnight. VerifyLicense treats a time with
                // zero minutes and seconds as not yet stamped and replaces it with today plus
                // m_ts.
                File.SetCreationTime(licensefile, DateTime.Now.Date);
                File.SetLastWriteTime(licensefile, DateTime.Now.Date);
            }
        }

        public void CreateLicense(string templatexml, string licensefile)
        {
            var xmldoc = new XmlDocument();
            xmldoc.LoadXml(templatexml);
            CreateLicense(xmldoc, licensefile);
        }

        public void CreateLicenseFromFile(string templatefile, string licensefile)
        {
            var xmldoc = new XmlDocument();
            xmldoc.Load(templatefile);
            CreateLicense(xmldoc, licensefile);
        }

        public bool VerifyLicense(string licensefile)
        {
            try
            {
                // The file's last-write time is handed to the stream check and may become
                // InstallDate.
                DateTime datecheck = File.GetLastWriteTime(licensefile);
                using (var fs = new FileStream(licensefile, FileMode.Open))
                    if (VerifyLicense(fs, datecheck))
                    {
                        if (m_dateCheck.TimeOfDay.Minutes + m_dateCheck.TimeOfDay.Seconds == 0)
                        {
                            File.SetAttributes(licensefile, FileAttributes.Normal);
                            File.SetLastWriteTime(licensefile, m_dateCheck);
                            File.SetAttributes(licensefile, FileAttributes.ReadOnly);
                        }
                        return true;
                    }
                    else
                        return false;
            }
            catch
            {
                // Any failure, such as a missing or locked file, gives false rather than an
                // exception.
                return false;
            }
        }

        public bool VerifyLicense(Stream licensefile, DateTime datecheck)
        {
            try
            {
                m_xmlLicense = new XmlDocument();
                // With no resolver, loading never fetches external DTDs or entities.
                m_xmlLicense.XmlResolver = null;
                m_xmlLicense.Load(licensefile);

                var SignedXml = new SignedXml(m_xmlLicense);
                // Only the first XMLDSig Signature element is used. If there is none, LoadXml
                // receives null and throws, and the catch returns false.
                XmlNode sigel = m_xmlLicense.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
                SignedXml.LoadXml((XmlElement)sigel);

                // Checks the digest and the signature against whatever key m_RSA holds now.
                if (SignedXml.CheckSignature(m_RSA))
                {
                    m_dateCheck = datecheck;
                    // Example: a freshly created file stamped 00:00:00 yields today at 00:01:34,
                    // while a file last written at 10:05:00 keeps that value.
                    if (m_dateCheck.TimeOfDay.Minutes + m_dateCheck.TimeOfDay.Seconds == 0)
                    {
                        m_dateCheck = DateTime.Now.Date;
                        m_dateCheck = m_dateCheck.Add(m_ts);
                    }
                    return true;
                }
                else
                {
                    m_xmlLicense = null;
                    m_dateCheck = DateTime.MinValue;
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public string ReadLicense(string node)
        {
            var sreturn = string.Empty;
            if (m_xmlLicense != null)
            {
                // Searches the whole document, signature included, and uses only the first element
                // with that tag name.
                XmlNode elxn = m_xmlLicense.GetElementsByTagName(node)[0];
                if (elxn != null)
                    sreturn = elxn.InnerText;
            }
            return sreturn;
        }

        public DateTime InstallDate
        {
            get
            {
                // A value counts only if it is not in the future and its minutes and seconds match
                // m_ts. Hours are not compared, so 10:01:34 passes, while 10:05:00 gives MinValue.
                if (m_dateCheck <= DateTime.Now)
                    if (m_dateCheck.TimeOfDay.Minutes == m_ts.Minutes)
                        if (m_dateCheck.TimeOfDay.Seconds == m_ts.Seconds)
                            return m_dateCheck;

                return DateTime.MinValue;
            }
        }
    }
}
