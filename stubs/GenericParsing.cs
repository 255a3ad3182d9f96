// Stand-in for the GenericParsing library (GenericParserAdapter; no package of that name is
// served here): reads a delimited text file into a DataTable of strings, the parsing being done
// by CsvHelper. Only the members that the program calls are here.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;

namespace GenericParsing
{
    public class GenericParserAdapter : IDisposable
    {
        private string sciezka;
        private Encoding kodowanie;

        public GenericParserAdapter(string path)
        {
            SetDataSource(path, Encoding.UTF8);
            ColumnDelimiter = ',';
            TextQualifier = '"';
            MaxBufferSize = 4096;
        }

        public int MaxBufferSize { get; set; }

        /// <summary>Largest number of data rows read; 0 reads them all.</summary>
        public int MaxRows { get; set; }

        public char ColumnDelimiter { get; set; }

        public char TextQualifier { get; set; }

        public bool FirstRowHasHeader { get; set; }

        public void SetDataSource(string path, Encoding encoding)
        {
            sciezka = path;
            kodowanie = encoding;
        }

        /// <summary>
        /// Every value is a string. A quoted field may hold the delimiter, doubled qualifiers and
        /// line breaks. Without a header row, or for an empty or repeated header, columns are
        /// named Column1, Column2, ...
        /// </summary>
        public DataTable GetDataTable()
        {
            DataTable tabela = new DataTable();
            Configuration konfiguracja = new Configuration(CultureInfo.InvariantCulture)
            {
                Delimiter = ColumnDelimiter.ToString(),
                Quote = TextQualifier,
                Escape = TextQualifier,
                BadDataFound = null
            };
            using (StreamReader reader = new StreamReader(sciezka, kodowanie))
            using (CsvParser parser = new CsvParser(reader, konfiguracja))
            {
                string[] wiersz = parser.Read();
                if (FirstRowHasHeader && wiersz != null)
                {
                    foreach (string nazwa in wiersz)
                    {
                        DodajKolumne(tabela, nazwa);
                    }
                    wiersz = parser.Read();
                }
                while (wiersz != null && (MaxRows == 0 || tabela.Rows.Count < MaxRows))
                {
                    while (tabela.Columns.Count < wiersz.Length)
                    {
                        DodajKolumne(tabela, null);
                    }
                    DataRow dr = tabela.NewRow();
                    for (int i = 0; i < tabela.Columns.Count; i++)
                    {
                        dr[i] = i < wiersz.Length ? wiersz[i] : "";
                    }
                    tabela.Rows.Add(dr);
                    wiersz = parser.Read();
                }
            }
            return tabela;
        }

        private static void DodajKolumne(DataTable tabela, string nazwa)
        {
            if (string.IsNullOrEmpty(nazwa) || tabela.Columns.Contains(nazwa))
            {
                nazwa = "Column" + (tabela.Columns.Count + 1);
            }
            tabela.Columns.Add(nazwa, typeof(string));
        }

        public void Dispose()
        {
        }
    }
}
