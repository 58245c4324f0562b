/*
 * xUnit tests that run CertInfo against test.pem and compare its strings with fixed values for
 * that certificate. The relative path is resolved against the working directory. A final test uses
 * reflection to check that the class is exposed to COM from a .NET Framework assembly.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Xunit;

namespace CertInfo
{
    public class CertInfoTests
    {
        // Expected values from: openssl x509 -in test.pem -noout -serial -fingerprint -sha1
        const string Serial = "6171BD0A79E3CDCE80234679048027174F5497B6";
        const string Sha1 = "CFD9616510DF14E0C822BD48D7766DE9751B746B";
        const string Path = "test.pem";
        /// <summary>
        /// xUnit builds a new test class instance for each test, so each fact gets its own
        /// CertInfo.
        /// </summary>
        readonly CertInfo info = new CertInfo();

        [Fact]
        public void CertInfoTextHoldsNameSerialAndThumbprint()
        {
            string text = info.getCertInfo(Path);
            Assert.Contains("CN=CertInfo Test", text);
            Assert.Contains(Serial, text);
            Assert.Contains(Sha1, text);
        }

        [Fact]
        public void NamesSerialThumbprintSubjectAndIssuer()
        {
            Assert.Equal(Serial, info.GetSerialNumberString(Path));
            Assert.Equal(Sha1, info.Thumbprint(Path));
            Assert.Contains("CN=CertInfo Test", info.Subject(Path));
            Assert.Contains("CN=CertInfo Test", info.GetName(Path));
            Assert.Contains("CN=CertInfo Test", info.GetIssuerName(Path));
        }

        [Fact]
        public void ValidityDatesAre3650DaysApart()
        {
            DateTime from = DateTime.Parse(info.GetEffectiveDateString(Path));
            DateTime to = DateTime.Parse(info.GetExpirationDateString(Path));
            // TotalDays is a double compared exactly, so the two parsed times must be a whole 3650
            // days apart. DateTime.Parse uses the current culture, so both date strings must be
            // written in a form that parses back under it.
            Assert.Equal(3650, (to - from).TotalDays);
        }

        [Fact]
        public void FormatIsX509AndVersionIs3()
        {
            Assert.Equal("X509", info.GetFormat(Path));
            Assert.Equal("3", info.Version(Path));
        }

        [Fact]
        public void ExtensionsListOnlyUnnamedOidsJoinedByBar()
        {
            // Exact match on two entries joined by a bar, each an OID, then ≡, then lowercase hex
            // bytes separated by spaces. Any extra entry, reordering or case change fails.
            Assert.Equal("1.2.3.4.5≡0c 05 68 65 6c 6c 6f|1.2.3.4.6≡02 01 2a", info.Extensions(Path));
        }

        [Fact]
        public void ClassIsPublicComVisibleAutoDualInFrameworkAssembly()
        {
            Type type = typeof(CertInfo);
            Assert.True(type.IsPublic);
            Assert.True(((ComVisibleAttribute)Attribute.GetCustomAttribute(type, typeof(ComVisibleAttribute))).Value);
            Assert.Equal(ClassInterfaceType.AutoDual, ((ClassInterfaceAttribute)Attribute.GetCustomAttribute(type, typeof(ClassInterfaceAttribute))).Value);
            // The assembly's TargetFrameworkAttribute name must start with .NETFramework, so
            // building for .NET Core or later .NET fails this check.
            Assert.StartsWith(".NETFramework,", ((TargetFrameworkAttribute)Attribute.GetCustomAttribute(type.Assembly, typeof(TargetFrameworkAttribute))).FrameworkName);
        }
    }
}
