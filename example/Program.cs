/*
 * Takes one certificate path from the command line, builds a CertInfo and prints the results of
 * its eleven query methods in a fixed order, one per line, each labelled with the method's name
 * and all given the same path.
 */
using System;

namespace CertInfo
{
    // Does a COM client's part: creates CertInfo.CertInfo and prints what each method returns.
    class Program
    {
        static void Main(string[] args)
        {
            // Any argument count other than exactly one, including none, prints the usage line and
            // returns before a CertInfo is created.
            if (args.Length != 1)
            {
                Console.WriteLine("usage: example <certificate file (PEM or DER)>");
                return;
            }
            string path = args[0];
            CertInfo info = new CertInfo();
            // String concatenation turns a null result into an empty string, so a method that
            // returns null still prints its label with nothing after it.
            Console.WriteLine("getCertInfo: " + info.getCertInfo(path));
            Console.WriteLine("GetSerialNumberString: " + info.GetSerialNumberString(path));
            Console.WriteLine("GetName: " + info.GetName(path));
            Console.WriteLine("GetIssuerName: " + info.GetIssuerName(path));
            Console.WriteLine("GetEffectiveDateString: " + info.GetEffectiveDateString(path));
            Console.WriteLine("GetExpirationDateString: " + info.GetExpirationDateString(path));
            Console.WriteLine("GetFormat: " + info.GetFormat(path));
            Console.WriteLine("Subject: " + info.Subject(path));
            Console.WriteLine("Thumbprint: " + info.Thumbprint(path));
            Console.WriteLine("Version: " + info.Version(path));
            Console.WriteLine("Extensions: " + info.Extensions(path));
        }
    }
}
