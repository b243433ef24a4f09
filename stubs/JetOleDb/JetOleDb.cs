// Stand-in for the Windows-only Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which Mono lacks
// (Mono's System.Data.OleDb throws). It offers just the members ShowAddtime's Excel import calls:
// OleDbConnection(connectionString), Open, OleDbCommand(sql, connection), ExecuteReader, and a
// reader that SqlBulkCopy can read. The .xls named by "Data Source=" is read through
// ExcelDataReader, and "Select <columns> from [Sheet1$]" is answered from that sheet with its
// header row as column names (HDR=Yes). Cell values are kept as ExcelDataReader gives them
// (string, double, DateTime for date/time-formatted cells, bool); empty cells are DBNull.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace JetOleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal readonly string DataSource;

        public OleDbConnection(string connectionString)
        {
            DataSource = ((string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"]).Trim();
        }

        // The workbook is read when a command runs.
        public void Open() { }

        /// <summary>
        /// Does nothing in this stub, while the real OleDbConnection.Dispose closes an open
        /// connection.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class OleDbCommand : IDisposable
    {
        private static readonly Regex Query = new Regex(
            @"^\s*select\s+(?<columns>.+?)\s+from\s+\[?'?(?<sheet>[^\]']+?)\$?'?\]?\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly string commandText;
        private readonly OleDbConnection connection;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
        }

        /// <summary>
        /// The connection need not be opened first here, whereas the real
        /// OleDbCommand.ExecuteReader throws InvalidOperationException when its connection is not
        /// open.
        /// </summary>
        public OleDbDataReader ExecuteReader()
        {
            // Only a plain column list from one sheet is understood, unlike Jet SQL: there is no
            // WHERE, ORDER BY or join, and select * looks up a column literally named "*", so it
            // throws instead of returning every column.
            Match query = Query.Match(commandText);
            string[] wanted = query.Groups["columns"].Value.Split(',')
                .Select(c => c.Trim().Trim('[', ']').Trim()).ToArray();
            DataTable sheet = ReadSheet(connection.DataSource, query.Groups["sheet"].Value);

            var result = new DataTable(sheet.TableName);
            foreach (string name in wanted)
            {
                DataColumn column = sheet.Columns[name]; // lookup ignores case, as Jet does
                if (column == null)
                    throw new InvalidOperationException("The sheet '" + sheet.TableName + "' has no column '" + name + "'.");
                result.Columns.Add(column.ColumnName, column.DataType);
            }
            foreach (DataRow row in sheet.Rows)
                result.Rows.Add(wanted.Select(name => row[name]).ToArray());
            return new OleDbDataReader(result);
        }

        public void Dispose() { }

        // Reads a whole sheet into a DataTable: header row as column names, one row per non-empty line.
        private static DataTable ReadSheet(string path, string sheetName)
        {
            // The whole workbook is read again from disk on every ExecuteReader call, and the file
            // is opened with FileShare.ReadWrite so a workbook that another process holds open can
            // still be read.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader excel = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    if (!string.Equals(excel.Name, sheetName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    var table = new DataTable(excel.Name);
                    var rows = new List<object[]>();
                    if (excel.Read())
                    {
                        for (int i = 0; i < excel.FieldCount; i++)
                        {
                            string header = Convert.ToString(excel.GetValue(i)).Trim();
                            table.Columns.Add(header.Length > 0 && !table.Columns.Contains(header) ? header : "F" + (i + 1));
                        }
                        while (excel.Read())
                        {
                            var values = new object[table.Columns.Count];
                            for (int i = 0; i < values.Length; i++)
                                values[i] = i < excel.FieldCount ? excel.GetValue(i) ?? DBNull.Value : DBNull.Value;
                            if (values.Any(v => v != DBNull.Value))
                                rows.Add(values);
                        }
                    }
                    // Each column takes the one type its values share (as Jet types a column), else object.
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        Type[] types = rows.Select(r => r[i]).Where(v => v != DBNull.Value)
                            .Select(v => v.GetType()).Distinct().ToArray();
                        table.Columns[i].DataType = types.Length == 0 ? typeof(string) : types.Length == 1 ? types[0] : typeof(object);
                    }
                    foreach (object[] values in rows)
                        table.Rows.Add(values);
                    return table;
                } while (excel.NextResult());
            }
            throw new InvalidOperationException("The workbook has no sheet named '" + sheetName + "'.");
        }
    }

    // A DbDataReader (so SqlBulkCopy.WriteToServer and DataTable.Load can read it) that hands every
    // call to a DataTableReader over the selected columns.
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly DataTableReader inner;

        internal OleDbDataReader(DataTable table)
        {
            inner = table.CreateDataReader();
        }

        public override int Depth => inner.Depth;
        public override int FieldCount => inner.FieldCount;
        public override bool HasRows => inner.HasRows;
        public override bool IsClosed => inner.IsClosed;
        public override int RecordsAffected => inner.RecordsAffected;
        public override object this[int ordinal] => inner[ordinal];
        public override object this[string name] => inner[name];
        public override bool Read() => inner.Read();
        public override bool NextResult() => inner.NextResult();
        public override void Close() => inner.Close();
        public override DataTable GetSchemaTable() => inner.GetSchemaTable();
        public override string GetName(int ordinal) => inner.GetName(ordinal);
        public override int GetOrdinal(string name) => inner.GetOrdinal(name);
        public override string GetDataTypeName(int ordinal) => inner.GetDataTypeName(ordinal);
        public override Type GetFieldType(int ordinal) => inner.GetFieldType(ordinal);
        public override object GetValue(int ordinal) => inner.GetValue(ordinal);
        public override int GetValues(object[] values) => inner.GetValues(values);
        public override bool IsDBNull(int ordinal) => inner.IsDBNull(ordinal);
        public override bool GetBoolean(int ordinal) => inner.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => inner.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => inner.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override DateTime GetDateTime(int ordinal) => inner.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => inner.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => inner.GetDouble(ordinal);
        public override float GetFloat(int ordinal) => inner.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => inner.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => inner.GetInt16(ordinal);
        public override int GetInt32(int ordinal) => inner.GetInt32(ordinal);
        public override long GetInt64(int ordinal) => inner.GetInt64(ordinal);
        public override string GetString(int ordinal) => inner.GetString(ordinal);
        public override IEnumerator GetEnumerator() => ((IEnumerable)inner).GetEnumerator();
    }
}
