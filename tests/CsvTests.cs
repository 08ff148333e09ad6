/*
 * Round-trips a DataTable through AsCsv and AsCsvToDataTable under the th-TH culture. It also
 * checks which replies AsCsvToDataTable treats as no data.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;

namespace Helper.Tests
{
    public class CsvTests
    {
        [Fact]
        public void AsCsvReplyReadsBackIntoTypedColumnsUnderThai()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // th-TH uses the Thai Buddhist calendar by default, so the date is written with the
            // year 2024 + 543 = 2567.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
            try
            {
                var dt = new DataTable();
                foreach (var type in new[] { typeof(string), typeof(DateTime), typeof(decimal), typeof(double), typeof(float), typeof(bool), typeof(long), typeof(int), typeof(short), typeof(byte) })
                {
                    dt.Columns.Add(type.Name, type);
                }
                dt.Rows.Add("Somchai", new DateTime(2024, 3, 15), 12.5m, 1.5, 2.5f, true, 8L, 7, (short)6, (byte)5);
                // The second row is all DBNull, which shows how empty cells are written and read
                // back.
                dt.Rows.Add(dt.NewRow());

                var csv = dt.AsCsv();
                // The text holds a row of column names, a row of type names, then the data rows.
                // Fields are split by '|' and rows by a backspace, and the empty row is nine bare
                // separators for ten columns.
                Assert.Equal(
                    "String|DateTime|Decimal|Double|Single|Boolean|Int64|Int32|Int16|Byte\b" +
                    "System.String|System.DateTime|System.Decimal|System.Double|System.Single|System.Boolean|System.Int64|System.Int32|System.Int16|System.Byte\b" +
                    "Somchai|15/03/2567|12.5|1.5|2.5|True|8|7|6|5\b|||||||||",
                    csv);

                // A web service hands the text on JSON-encoded: in quotes, the backspace as \b.
                var back = ("\"" + csv.Replace("\b", "\\b") + "\"").AsCsvToDataTable();
                // The row of type names lets every column come back with its original type.
                Assert.Equal(dt.DataColumns().Select(c => c.DataType), back.DataColumns().Select(c => c.DataType));
                Assert.Equal(dt.Rows[0].ItemArray, back.Rows[0].ItemArray);
                // Empty cells: text stays empty, dates DBNull, numbers zero, Boolean false.
                Assert.Equal(new object[] { "", DBNull.Value, 0m, 0.0, 0f, false, 0L, 0, (short)0, (byte)0 }, back.Rows[1].ItemArray);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void EmptyHashAndErrorRepliesGiveNullAndABareSeparatorAnEmptyTable()
        {
            // Empty text, null, a quoted "#" and a JSON object with a Message all give null, not a
            // table.
            Assert.Null("".AsCsvToDataTable());
            Assert.Null(((string)null).AsCsvToDataTable());
            Assert.Null("\"#\"".AsCsvToDataTable());
            Assert.Null("{\"Message\":\"error\"}".AsCsvToDataTable());
            // A quoted lone backspace gives a table with no columns and no rows.
            var empty = "\"\\b\"".AsCsvToDataTable();
            Assert.Empty(empty.Columns);
            Assert.Empty(empty.Rows);
        }
    }
}
