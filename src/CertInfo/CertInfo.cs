/*
 * Exposes read-only queries on a certificate file to COM callers, each taking the file path and
 * returning a string. Every method loads the certificate fresh from the path, reads one property
 * or formatted view, and returns an empty string in place of null. No state is kept between calls,
 * so methods can be called in any order. Extensions differs: it joins, into one delimited string,
 * only the extensions whose OID has no friendly name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace CertInfo
{
    /// <summary>
    /// AutoDual generates a class interface for COM clients, so they can use either early or late
    /// binding on these public methods.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class CertInfo
    {

        public string getCertInfo(string path)
        {
            // Each call reads and parses the file again; an unreadable or invalid file makes the
            // constructor throw instead of returning a string.
            X509Certificate2 cert = new X509Certificate2(path);
            // Passing true asks for the verbose, multi-line dump of the certificate instead of the
            // short summary.
            string tmp = cert.ToString(true);
            if (tmp == null) tmp = "";
            return tmp;
        }

        public string GetSerialNumberString(string path)
        {
            X509Certificate2 cert = new X509Certificate2(path);
            string tmp = cert.GetSerialNumberString();
            if (tmp == null) tmp = "";
            return tmp;
        }

        public string GetName(string path)
        {
            X509Certificate2 cert = new X509Certificate2(path);
            string tmp = cert.GetName();
            if (tmp == null) tmp = "";
            return tmp;
        }

        public string GetIssuerName(string path)
        {
            X509Certificate2 cert = new X509Certificate2(path);
            string tmp = cert.GetIssuerName();
            if (tmp == null) tmp = "";
            return tmp;
        }
        public string GetEffectiveDateString(string path)
        {
            X509Certificate2 cert = new X509Certificate2(path);
            string tmp = cert.GetEffectiveDateString();
            if (tmp == null) tmp = "";
            return tmp;
        }

        public string GetExpirationDateString(string path)
        {
            X509Certificate2 cert = new X509Certificate2(path);
            string tmp = cert.GetExpirationDateString();
            if (tmp == null) tmp = "";
            return tmp;
        }


        public string GetFormat(string path)
        {
            X509Certificate2 cert = new X509Certificate2(path);
            string tmp = cert.GetFormat();
            if (tmp == null) tmp = "";
            return tmp;
        }

        public string Subject(string path)
        {
            X509Certificate2 cert = new X509Certificate2(path);
            // Trim strips leading and trailing whitespace from the subject distinguished name.
            string tmp = cert.Subject.Trim();
            if (tmp == null) tmp = "";
            return tmp;
        }

        public string Thumbprint(string path)
        {
            X509Certificate2 cert = new X509Certificate2(path);
            string tmp = cert.Thumbprint;
            if (tmp == null) tmp = "";
            return tmp;
        }

        public string Version(string path)
        {
            X509Certificate2 cert = new X509Certificate2(path);
            // Version is an integer, so an X.509 v3 certificate yields "3".
            string tmp = cert.Version.ToString();
            if (tmp == null) tmp = "";
            return tmp;
        }

        public string Extensions(string path)
        {

            X509Certificate2 cert = new X509Certificate2(path);
            string result = "";

            int i;
            int count = cert.Extensions.Count;
            X509Extension[] extensions = new X509Extension[count];
            // Copying into a plain array lets the loop index extensions by position.
            cert.Extensions.CopyTo(extensions, 0);

            for (i = 0; i < count; i++)
            {
                string oidName = extensions[i].Oid.FriendlyName;
                string oidValue = extensions[i].Oid.Value;



                if (oidName == null) oidName = "";
                // Extensions with a friendly name are skipped; only unnamed OIDs reach the result.
                if (oidName == "")
                {
                    // The first entry gets no leading "|", so two unnamed extensions give
                    // "oid1≡text1|oid2≡text2".
                    if (result == "")
                    {
                        AsnEncodedData ASNdata = new AsnEncodedData(extensions[i].Oid, extensions[i].RawData);
                        // Format(true) renders the raw extension bytes as multi-line readable
                        // text.
                        result = oidValue + "≡" + ASNdata.Format(true);
                    }
                    else
                    {
                        AsnEncodedData ASNdata = new AsnEncodedData(extensions[i].Oid, extensions[i].RawData);
                        result = result + "|" + oidValue + "≡" + ASNdata.Format(true);
                    }
                }
            }

            return result;
        }
    }
}
