/*
 * Holds one user's sign-in and name data; Nazwa derives a display name.
 */
namespace Subiekt_excel_import
{
    public class InsUzytkownik
    {
        public int Id { get; set; }
        public string Login { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        /// <summary>
        /// Rebuilt on each read as surname, space, first name; a null part adds nothing.
        /// </summary>
        public string Nazwa { get { return (Nazwisko + " " + Imie); } }
        public string Haslo { get; set; }
    }
}
