// Stand-in for the add-on maker's web service client (ApiNexoDodatki.ApiZenrilor: licence,
// newest version, usage log, public address). The service can't be reached from here: the
// licence is always refused, there is no version info, nothing is sent.
using System;
using System.Linq;

namespace ApiNexoDodatki
{
    public static class ApiZenrilor
    {
        /// <summary>
        /// Always throws: the address service can't be reached, so callers fall back to the
        /// local address.
        /// </summary>
        public static string GetPublicIP()
        {
            throw new InvalidOperationException("Usługa adresu publicznego jest niedostępna.");
        }

        /// <summary>
        /// The digits of a NIP only ("" for null), so "123-456-78-90" equals "1234567890".
        /// </summary>
        public static string FormatujNip(string nip)
        {
            return nip == null ? "" : new string(nip.Where(c => c >= '0' && c <= '9').ToArray());
        }

        /// <summary>
        /// Sends nothing.
        /// </summary>
        public static void WyslijLog(string symbolDodatku, string nip, string wersja, string ip, string host, string podmiot)
        {
        }

        /// <summary>
        /// The licence server always refuses.
        /// </summary>
        public static bool SprawdzLicencje(string symbolDodatku, string nip)
        {
            return false;
        }

        /// <summary>
        /// No information about a newer version: null.
        /// </summary>
        public static string[] PobierzInfoOWersji(string symbolDodatku)
        {
            return null;
        }
    }
}
