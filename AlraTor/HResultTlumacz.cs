/*
 * Turns a COM error message into text for the user. Messages naming an unavailable RPC server or
 * denied access get fixed explanations. Any other message loses its HRESULT prefix and is matched
 * by exact Kod against lista, falling back to the stripped text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace AlraTor


{
    public partial class HResultTlumacz
    {        
        public List<HResult> lista=new List<HResult>();
       
        public HResultTlumacz()
        {
            BudujListe();
        }

        /// <summary>
        /// A null kod throws at the first Contains call.
        /// </summary>
        public string ZnajdzBlad(string kod)
        {
            if (kod.Contains("Serwer RPC jest niedostępny") || kod.Contains("0x800706BA"))
            {
                return "Komunikacja z Subiektem została niespodziewanie zerwana/zablokowana (błąd: Serwer RPC jest niedostępny).\n\nMożliwe przyczyny:\n1.Lokalne zasoby Twojego środowiska (serwer, sieć, komputer lokalny) mogą być przeciążone i nie są w stanie obsłużyć takiej ilości zapytań.\n2. Mechanizmy zewnętrzne jak antywirusy czy firewalle zablokowały komunikację interpretując je jako np. atak.\nW celu rozwiązania problemu skontaktuj się z administratorem środowiska IT.";
            }

            if (kod.Contains("Odmowa dostępu") || kod.Contains("E_ACCESSDENIED"))
            {
                return "Odmowa dostępu - zalogowany operator Subiekta nie ma dostępu do tej operacji lub zasobu.";
            }

            // For example, "Wyjątek od HRESULT: 0x80004005" becomes "0x80004005" before the
            // lookup.
            kod = kod.Replace("Wyjątek od HRESULT: ", "");

            // The match is exact and case-sensitive, and the first duplicate wins.
            var d = lista.Where(x => x.Kod == kod).FirstOrDefault();

            if (d != null)
            {
                return "Subiekt zwrócił błąd: " + d.Opis;
            }

            return kod;
        }            


       
    }
}
