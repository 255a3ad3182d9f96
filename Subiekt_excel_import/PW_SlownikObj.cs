/*
 * Pairs an integer Id with a string Wartosc, storing them without further behaviour.
 */
namespace Subiekt_excel_import
{
    public class PW_SlownikObj
    {
        public int Id { get; set; }
        public string Wartosc { get; set; }
    }
}
