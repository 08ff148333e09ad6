/*
 * Pins down the helper conversion extensions: what null, DBNull, blank and unparsable input
 * become, which conversions throw, how rounding works, and which outputs follow the thread
 * culture. The culture test restores the thread's culture in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;
using Xunit;

namespace Helper.Tests
{
    public class ConversionTests
    {
        [Fact]
        public void NumbersAreConvertedAsTheCommentsSay()
        {
            // Null, DBNull and "" all give 0, and decimals round half to even, so 12.5 gives 12
            // and 13.5 gives 14; true gives 1.
            Assert.Equal(new[] { 0, 0, 0, 42, 12, 14, 1, 0 }, new[] { ((object)null).AsInt(), DBNull.Value.AsInt(), ((object)"").AsInt(), ((object)"42").AsInt(), ((object)12.5m).AsInt(), ((object)13.5m).AsInt(), true.AsInt(), false.AsInt() });
            Assert.Equal(7, "7".AsInt32());
            Assert.Equal(7, "7".AsInt16());
            // 40000 is above Int16's maximum of 32767, so AsInt16 throws rather than wrapping.
            Assert.Throws<OverflowException>(() => "40000".AsInt16());
            Assert.Equal(5000000000L, "5000000000".AsInt64());
            Assert.Equal(0m, ((object)"x").AsDecimal());
            Assert.Equal(0m, DBNull.Value.AsDecimal());
            Assert.Equal(2.5m, ((object)2.5).AsDecimal());
            Assert.Equal(0.0, ((object)"x").AsDouble());
            Assert.Equal(2.5, ((object)2.5m).AsDouble());
            // AsByte takes null and DBNull as 0, but 300 is beyond 255 and throws
            // OverflowException.
            Assert.Equal(0, DBNull.Value.AsByte());
            Assert.Equal(0, ((object)null).AsByte());
            Assert.Equal(200, ((object)200).AsByte());
            Assert.Throws<OverflowException>(() => ((object)300).AsByte());
            // AsFloor2Decimal floors to two places toward negative infinity: 1.239 becomes 1.23,
            // and −1.231 becomes −1.24, not −1.23.
            Assert.Equal(1.23m, 1.239m.AsFloor2Decimal());
            Assert.Equal(-1.24m, (-1.231m).AsFloor2Decimal());
        }

        [Fact]
        public void BooleansTimesAndTextAreConvertedAsTheCommentsSay()
        {
            // Only "1" and "True" with that capital read as true; lower-case "true" gives false.
            Assert.Equal(new[] { true, true, false }, new[] { "1".AsBoolean(), "True".AsBoolean(), "true".AsBoolean() });
            Assert.True(((object)true).AsBoolean());
            Assert.False(((object)0).AsBoolean());
            Assert.Throws<NullReferenceException>(() => ((object)null).AsBoolean());
            // Null gives TimeSpan.MinValue but unparsable text gives TimeSpan.Zero, so callers
            // must check for both.
            Assert.Equal(TimeSpan.MinValue, ((object)null).AsTimeSpan());
            Assert.Equal(TimeSpan.Zero, ((object)"x").AsTimeSpan());
            Assert.Equal(new TimeSpan(1, 30, 0), ((object)"01:30").AsTimeSpan());

            // Text longer than 24 characters is cut to 24 and "..." is added; text of exactly 24
            // comes back unchanged.
            Assert.Equal("abcdefghijklmnopqrstuvwx...", "abcdefghijklmnopqrstuvwxyz".AsShortString());
            Assert.Equal("abcdefghijklmnopqrstuvwx", "abcdefghijklmnopqrstuvwx".AsShortString());
            Assert.Equal("20000", "430".AsSemester());
            Assert.Equal("19570", "".AsSemester());
            Assert.Equal("a,1" + Environment.NewLine + "b,2" + Environment.NewLine, new Dictionary<string, string> { { "a", "1" }, { "b", "2" } }.AsString());

            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // Under de-DE the decimal still prints with a point, so AsString does not use the
                // current culture's separators.
                Assert.Equal("1234", 1234.AsString());
                Assert.Equal("1.5", 1.5m.AsString());
                // AsDecimalTwoDigit does follow the culture and rounds to two places: 1234.567
                // gives "1.234,57" in de-DE and "1,234.57" in en-US.
                Assert.Equal("1.234,57", 1234.567m.AsDecimalTwoDigit());
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Assert.Equal("1,234.57", 1234.567m.AsDecimalTwoDigit());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void IsNothingMeansNullBlankOrEmpty()
        {
            Assert.Equal(new[] { true, true, false }, new[] { ((string)null).IsNothing(), " ".IsNothing(), "a".IsNothing() });
            Assert.True(((string[])null).IsNothing());
            // An empty array is nothing, but an array holding one empty string is not: only the
            // element count matters.
            Assert.True(new string[0].IsNothing());
            Assert.False(new[] { "" }.IsNothing());
            var dt = new DataTable();
            Assert.True(((DataTable)null).IsNothing());
            Assert.True(dt.IsNothing());
            dt.Columns.Add("A");
            dt.Rows.Add("a");
            Assert.False(dt.IsNothing());
        }

        [Fact]
        public void FirstRowReadersGiveTheTypedField()
        {
            var dt = new DataTable();
            dt.Columns.Add("Score", typeof(decimal));
            dt.Columns.Add("Count", typeof(int));
            dt.Columns.Add("Passed", typeof(bool));
            dt.Columns.Add("Name");
            dt.Columns.Add("Posted", typeof(DateTime));
            dt.Rows.Add(3.5m, 7, true, "Art", new DateTime(2024, 3, 15));
            dt.Rows.Add(1m, 1, false, "Math", DBNull.Value);

            // Each Data* reader takes the named field from the first row only.
            Assert.Equal(3.5m, dt.DataDecimal("Score"));
            Assert.Equal(7, dt.DataInt("Count"));
            Assert.True(dt.DataBoolean("Passed"));
            Assert.Equal("Art", dt.DataString("Name"));
            Assert.Equal(new DateTime(2024, 3, 15), dt.DataDate("Posted"));
            Assert.Equal(2, dt.DataRows().Count);
            Assert.Equal("Posted", dt.DataColumns()[4].ColumnName);

            // Once Art is removed, the Math row comes first; its DBNull date makes DataDate throw
            // InvalidCastException, not give MinValue.
            dt.Rows.RemoveAt(0);
            Assert.False(dt.DataBoolean("Passed"));
            Assert.Throws<InvalidCastException>(() => dt.DataDate("Posted"));
            dt.Rows.Clear();
            Assert.Throws<IndexOutOfRangeException>(() => dt.DataString("Name"));
        }
    }
}
