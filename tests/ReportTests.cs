using System.Data;
using System.Linq;
using Xunit;

namespace Helper.Tests
{
    public class ReportTests
    {
        // Mono wraps "Mathematics and science" into two lines at width 220, and "Art" into one.
        private const string TwoLines = "Mathematics and science";

        [Fact]
        public void SplitWordWrapTextGivesTheWrappedLinesThatJoinBackToTheText()
        {
            const string text = "Mathematics and the science of very long subject names for testing wrap";
            var lines = HelperConversion.SplitWordWrapText(text, 220);
            Assert.True(lines.Count > 1);
            Assert.Equal(text, string.Concat(lines));
            Assert.Equal(new[] { "Art" }, HelperConversion.SplitWordWrapText("Art", 220));
            Assert.Empty(HelperConversion.SplitWordWrapText("", 220));
        }

        [Fact]
        public void ReportTablesHaveNumberedColumnsAndTheNameGiven()
        {
            var print = HelperReport.GetDataTableTempPrint("Grades", 3);
            Assert.Equal(new[] { "DataColumn1", "DataColumn2", "DataColumn3" }, print.DataColumns().Select(c => c.ColumnName));
            Assert.Equal("Grades", print.TableName);
            Assert.Equal(9, HelperReport.GetDataTableTempPrint().Columns.Count);
            Assert.Equal("", HelperReport.GetDataTableTempPrint().TableName);

            var report = HelperReport.GenerateDataTableForReport(2);
            Assert.Equal(new[] { "DataColumn1", "DataColumn2" }, report.DataColumns().Select(c => c.ColumnName));
        }

        [Fact]
        public void AsTwoColumnGradeLaysOutBlocksOfTotalRowRowsSideBySide()
        {
            var grades = HelperReport.GetDataTableTempPrint();
            foreach (var grade in new[] { "A1|Art", "M1|" + TwoLines, "A2|Art", "M2|" + TwoLines, "A3|Art", "A4|Art", "M3|" + TwoLines })
            {
                var parts = grade.Split('|');
                grades.Rows.Add("", parts[0], parts[1], "3", "A", "x");
            }

            var d = grades.AsTwoColumnGrade(3);

            // Left block: A1, M1 over two rows; right block in the same rows: A2, M2 over two rows.
            Assert.Equal(new object[] { "", "A1", "Art", "3", "A", "A2", "Art", "3", "A" }, d.Rows[0].ItemArray);
            Assert.Equal("M1", d.Rows[1][1]);
            Assert.Equal(TwoLines, string.Concat(d.Rows[1][2], d.Rows[2][2]));
            Assert.Equal("M2", d.Rows[1][5]);
            Assert.Equal(TwoLines, string.Concat(d.Rows[1][6], d.Rows[2][6]));

            // After the full block a new left block starts; M3 does not fit in its last row, so
            // that row is left blank and M3 starts the right block.
            Assert.Equal(new object[] { "A3", "A4" }, new[] { d.Rows[3][1], d.Rows[4][1] });
            Assert.True(d.Rows[5].ItemArray.All(v => v is System.DBNull));
            Assert.Equal("M3", d.Rows[3][5]);
            Assert.Equal(TwoLines, string.Concat(d.Rows[3][6], d.Rows[4][6]));
            Assert.Equal(6, d.Rows.Count);

            // The source rows are left as they were.
            Assert.Equal(new object[] { "M1", TwoLines, "x" }, new[] { grades.Rows[1][1], grades.Rows[1][2], grades.Rows[1][5] });
        }
    }
}
