/*
 * Fills the lista field, shared with the rest of the partial class HResultTlumacz, with thirteen
 * HResult entries, each pairing a COM error code written as hexadecimal text with a Polish message
 * that ends with the code's symbolic name in parentheses.
 */
namespace AlraTor
{
    public partial class HResultTlumacz
    {
        /// <summary>
        /// Standard COM codes, keyed by the text that follows "Wyjątek od HRESULT: ".
        /// </summary>
        private void BudujListe()
        {
            // Every code is written as 0x followed by eight uppercase hexadecimal digits, so
            // entries differ only in those digits.
            lista.Add(new HResult("0x80004001", "Operacja nie jest zaimplementowana (E_NOTIMPL)."));
            lista.Add(new HResult("0x80004002", "Obiekt nie obsługuje żądanego interfejsu (E_NOINTERFACE)."));
            lista.Add(new HResult("0x80004003", "Nieprawidłowy wskaźnik (E_POINTER)."));
            lista.Add(new HResult("0x80004004", "Operacja została przerwana (E_ABORT)."));
            lista.Add(new HResult("0x80004005", "Nieokreślony błąd (E_FAIL)."));
            lista.Add(new HResult("0x8000FFFF", "Nieoczekiwany błąd (E_UNEXPECTED)."));
            lista.Add(new HResult("0x80070005", "Odmowa dostępu (E_ACCESSDENIED)."));
            lista.Add(new HResult("0x80070006", "Nieprawidłowy uchwyt (E_HANDLE)."));
            lista.Add(new HResult("0x8007000E", "Brak pamięci do wykonania operacji (E_OUTOFMEMORY)."));
            lista.Add(new HResult("0x80070057", "Co najmniej jeden argument jest nieprawidłowy (E_INVALIDARG)."));
            // The entries are not in numeric order: 0x80020009 comes after the 0x8007 codes.
            lista.Add(new HResult("0x80020009", "Wystąpił wyjątek podczas wykonywania operacji (DISP_E_EXCEPTION)."));
            lista.Add(new HResult("0x80040154", "Klasa nie jest zarejestrowana (REGDB_E_CLASSNOTREG)."));
            lista.Add(new HResult("0x800401F3", "Nieprawidłowy ciąg klasy (CO_E_CLASSSTRING)."));
        }
    }
}
