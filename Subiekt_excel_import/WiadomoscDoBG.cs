/*
 * Public mutable fields carry one message with item symbol, name and status values; czyscMsg nulls
 * only the message.
 */
namespace Subiekt_excel_import
{
    public class WiadomoscDoBG
    {
        public string wiadomosc;
        public string symbolTw;
        public string nazwaTw;
        public bool typ;
        public int nr;
        public bool sukces;
        public int suma;
        public bool usuniety;

        public void czyscMsg() { wiadomosc = null; return; }

        public WiadomoscDoBG() { }
    }
}
