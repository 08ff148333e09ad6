/*
 * Exercises ToExcel, file and string compression, and the Base64 helpers against files in a
 * temporary folder. xUnit builds a new instance for each test, so each test gets its own folder.
 * The constructor creates it and Dispose deletes it with its contents.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Helper.Tests
{
    public class FileTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public FileTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ToExcelWritesTheHeaderAndEveryCellAsText()
        {
            var dt = new DataTable("Grades");
            dt.Columns.Add("Subject");
            dt.Columns.Add("Score", typeof(decimal));
            dt.Rows.Add("Art", 3.5m);
            var path = Path.Combine(folder, "grades.xlsx");
            // A second export to the same file replaces the first.
            Assert.True(dt.ToExcel(path));
            dt.Rows.Add("Math", DBNull.Value);

            Assert.True(dt.ToExcel(path));

            using (var stream = File.OpenRead(path))
            {
                var sheet = new XSSFWorkbook(stream).GetSheet("Grades");
                // Rows 0 to 2 are the header, Art and Math, and their cells are flattened in that
                // order.
                var cells = Enumerable.Range(0, 3).Select(r => sheet.GetRow(r)).SelectMany(r => r.Cells).ToList();
                // The decimal 3.5 is written as a string cell, not as a number.
                Assert.Equal(CellType.String, cells[3].CellType);
                // The DBNull score is written as an empty string.
                Assert.Equal(new[] { "Subject", "Score", "Art", "3.5", "Math", "" }, cells.Select(c => c.StringCellValue));
                Assert.Null(sheet.GetRow(3));
            }
        }

        [Fact]
        public void ToExcelGivesFalseOnFailure()
        {
            var dt = new DataTable();
            dt.Columns.Add("Subject");
            // A table with no name fails, and so does a path whose folder does not exist; both
            // give false instead of throwing.
            Assert.False(dt.ToExcel(Path.Combine(folder, "unnamed.xlsx")));
            dt.TableName = "Grades";
            Assert.False(dt.ToExcel(Path.Combine(folder, "missing", "grades.xlsx")));
        }

        [Fact]
        public void CompressWritesAGzipBesideTheFileAndDecompressRestoresIt()
        {
            var path = Path.Combine(folder, "report.txt");
            // 400 repeated lines compress well, and the Thai letters take more than one byte each
            // in UTF-8.
            var text = string.Concat(Enumerable.Repeat("รายงาน report line\n", 400));
            File.WriteAllText(path, text);
            var output = new StringWriter();
            var console = Console.Out;
            // Console output is captured so the test can check Compress's message, and the finally
            // block restores it.
            Console.SetOut(output);
            try
            {
                path.Compress();
            }
            finally
            {
                Console.SetOut(console);
            }

            var gz = new FileInfo(path + ".gz");
            // The .gz is written beside the source and must be smaller than it.
            Assert.InRange(gz.Length, 21, new FileInfo(path).Length - 1);
            Assert.Equal(string.Format("Compressed report.txt from {0} to {1} bytes.", new FileInfo(path).Length, gz.Length), output.ToString().Trim());

            // The source is deleted, so Decompress must recreate it from the .gz path alone.
            File.Delete(path);
            gz.FullName.Decompress();
            Assert.Equal(text, File.ReadAllText(path));

            // A .gz file is left alone.
            gz.FullName.Compress();
            Assert.False(File.Exists(gz.FullName + ".gz"));
        }

        [Fact]
        public void CompressStringAndEncodingsGoThereAndBack()
        {
            var text = string.Concat(Enumerable.Repeat("ข้อความ text ", 5000));
            var compressed = text.CompressString();
            Assert.True(compressed.Length < text.Length);
            Assert.Equal(text, compressed.DecompressString());

            Assert.Equal("YWJj", "abc".Base64Encode());
            Assert.Equal("ทดสอบ", "ทดสอบ".Base64Encode().Base64Decode());
            // AsStringEncoding gives a different text from Base64Encode for the same input, and
            // AsStringDecoding reverses it.
            Assert.Equal("Y2Jh", "abc".AsStringEncoding());
            Assert.Equal("abc", "Y2Jh".AsStringDecoding());
        }
    }
}
