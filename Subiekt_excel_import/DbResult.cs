namespace Subiekt_excel_import
{
    /// <summary>
    /// Id and name of one dictionary row, as read from the database.
    /// </summary>
    public class DbResult
    {
        public int Id { get; set; }
        public string Nazwa { get; set; }
    }
}
