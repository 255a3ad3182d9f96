// Stand-in for ADODB (Microsoft ActiveX Data Objects, a COM library not available under Mono):
// a small replacement that hands the SQL text unchanged to SQLite through Mono.Data.Sqlite.
// Only the members that the program calls are here. Recordsets read all rows on Open.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace ADODB
{
    public enum CursorLocationEnum
    {
        adUseServer = 2,
        adUseClient = 3
    }

    public enum CursorTypeEnum
    {
        adOpenForwardOnly = 0
    }

    public enum LockTypeEnum
    {
        adLockReadOnly = 1
    }

    public enum CommandTypeEnum
    {
        adCmdText = 1
    }

    public enum DataTypeEnum
    {
        adInteger = 3,
        adVarChar = 200,
        adVarWChar = 202
    }

    public enum ParameterDirectionEnum
    {
        adParamInput = 1
    }

    public enum ExecuteOptionEnum
    {
        adExecuteNoRecords = 128
    }

    public enum ObjectStateEnum
    {
        adStateClosed = 0,
        adStateOpen = 1
    }

    /// <summary>
    /// Wraps the SQLite connection that the InsERT stand-in opens.
    /// </summary>
    public class Connection
    {
        internal SqliteConnection Sqlite;

        public Connection()
        {
        }

        internal void Otworz(string plik)
        {
            Sqlite = new SqliteConnection("Data Source=" + plik + ";Version=3");
            Sqlite.Open();
        }

        internal void Zamknij()
        {
            if (Sqlite != null)
            {
                Sqlite.Close();
            }
        }

        private SqliteCommand Polecenie(string sql, IEnumerable<object> parametry)
        {
            SqliteCommand cmd = Sqlite.CreateCommand();
            cmd.CommandText = sql;
            if (parametry != null)
            {
                foreach (object p in parametry)
                {
                    SqliteParameter sp = cmd.CreateParameter();
                    sp.Value = p ?? DBNull.Value;
                    cmd.Parameters.Add(sp);
                }
            }
            return cmd;
        }

        /// <summary>
        /// Runs a statement; '?' placeholders take the values in order. Returns the rows changed.
        /// </summary>
        internal int Wykonaj(string sql, params object[] parametry)
        {
            using (SqliteCommand cmd = Polecenie(sql, parametry))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// First column of the first row, or null when there is no row or the value is NULL.
        /// </summary>
        internal object Wartosc(string sql, params object[] parametry)
        {
            using (SqliteCommand cmd = Polecenie(sql, parametry))
            {
                object o = cmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        /// <summary>
        /// Reads every row; NULL comes back as DBNull.Value.
        /// </summary>
        internal List<object[]> Czytaj(string sql, IEnumerable<object> parametry, out string[] kolumny)
        {
            List<object[]> wiersze = new List<object[]>();
            using (SqliteCommand cmd = Polecenie(sql, parametry))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                kolumny = new string[reader.FieldCount];
                for (int i = 0; i < kolumny.Length; i++)
                {
                    kolumny[i] = reader.GetName(i);
                }
                while (reader.Read())
                {
                    object[] wiersz = new object[reader.FieldCount];
                    reader.GetValues(wiersz);
                    wiersze.Add(wiersz);
                }
            }
            return wiersze;
        }

        internal List<object[]> Czytaj(string sql, params object[] parametry)
        {
            string[] kolumny;
            return Czytaj(sql, parametry, out kolumny);
        }
    }

    public class Recordset
    {
        private List<object[]> wiersze;
        private Dictionary<string, int> kolumny;
        private int pozycja;

        public Recordset()
        {
            Fields = new Fields(this);
        }

        public CursorLocationEnum CursorLocation { get; set; }

        public int State { get; private set; }

        public Fields Fields { get; private set; }

        public bool EOF
        {
            get { return pozycja >= wiersze.Count; }
        }

        /// <summary>
        /// Source is a SQL text, or a Command whose connection and parameters are used (then
        /// ActiveConnection is Type.Missing).
        /// </summary>
        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType = CursorTypeEnum.adOpenForwardOnly,
            LockTypeEnum LockType = LockTypeEnum.adLockReadOnly, int Options = -1)
        {
            // CursorType, LockType and Options are never read, and neither is the recordset's
            // CursorLocation; in ADO they choose the kind of cursor and locking.
            Command cmd = Source as Command;
            Connection conn = cmd != null ? cmd.ActiveConnection : (Connection)ActiveConnection;
            string sql = cmd != null ? cmd.CommandText : (string)Source;
            string[] nazwy;
            wiersze = conn.Czytaj(sql, cmd != null ? cmd.Parameters.Wartosci() : null, out nazwy);
            kolumny = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < nazwy.Length; i++)
            {
                if (!kolumny.ContainsKey(nazwy[i]))
                {
                    kolumny.Add(nazwy[i], i);
                }
            }
            pozycja = 0;
            State = (int)ObjectStateEnum.adStateOpen;
        }

        /// <summary>
        /// Moving past the end only raises the position, so reading a Field there fails on the row
        /// index; ADO raises an error when MoveNext is called with EOF already true.
        /// </summary>
        public void MoveNext()
        {
            pozycja++;
        }

        public void Close()
        {
            wiersze = null;
            kolumny = null;
            State = (int)ObjectStateEnum.adStateClosed;
        }

        internal int Indeks(string nazwa)
        {
            return kolumny[nazwa];
        }

        internal object Wartosc(int kolumna)
        {
            return wiersze[pozycja][kolumna];
        }
    }

    public class RecordsetClass : Recordset
    {
    }

    public class Fields
    {
        private readonly Recordset recordset;

        internal Fields(Recordset recordset)
        {
            this.recordset = recordset;
        }

        public Field this[string name]
        {
            get { return new Field(recordset, recordset.Indeks(name)); }
        }

        public Field this[int index]
        {
            get { return new Field(recordset, index); }
        }
    }

    public class Field
    {
        private readonly Recordset recordset;
        private readonly int kolumna;

        internal Field(Recordset recordset, int kolumna)
        {
            this.recordset = recordset;
            this.kolumna = kolumna;
        }

        /// <summary>
        /// The value in the current row; NULL is DBNull.Value.
        /// </summary>
        public object Value
        {
            get { return recordset.Wartosc(kolumna); }
        }
    }

    public class Parameter
    {
        public string Name { get; set; }
        public DataTypeEnum Type { get; set; }
        public ParameterDirectionEnum Direction { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }
    }

    public class Parameters
    {
        private readonly List<Parameter> lista = new List<Parameter>();

        public void Append(Parameter parameter)
        {
            lista.Add(parameter);
        }

        internal List<object> Wartosci()
        {
            return lista.ConvertAll(p => p.Value);
        }
    }

    /// <summary>
    /// A SQL text with '?' placeholders, bound in the order the parameters were appended.
    /// </summary>
    public class Command
    {
        public Command()
        {
            Parameters = new Parameters();
            CommandType = CommandTypeEnum.adCmdText;
        }

        public Connection ActiveConnection { get; set; }

        public string CommandText { get; set; }

        public CommandTypeEnum CommandType { get; set; }

        public Parameters Parameters { get; private set; }

        public Parameter CreateParameter(string Name, DataTypeEnum Type, ParameterDirectionEnum Direction, int Size, object Value)
        {
            // Name, Type, Direction and Size are only stored here: values are bound by position
            // and are not converted to Type, as ADO would convert them.
            return new Parameter { Name = Name, Type = Type, Direction = Direction, Size = Size, Value = Value };
        }

        /// <summary>
        /// Runs the command for its effect; RecordsAffected gets the number of rows changed.
        /// </summary>
        public void Execute(out object RecordsAffected, ref object Parameters, int Options)
        {
            // The Parameters argument, Options and CommandType are ignored, and nothing is
            // returned; ADO's Execute uses values passed in that argument and returns a recordset.
            RecordsAffected = ActiveConnection.Wykonaj(CommandText, this.Parameters.Wartosci().ToArray());
        }
    }
}
