/*
 * Maps lists to DataTables with AsDataTable, tables back to objects with AsModel, and retypes
 * columns with AsDataTableInt16. The round trip runs under th-TH to show that dates and numbers
 * survive a non-Gregorian default calendar. Rows of DBNull show what empty cells become.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;

namespace Helper.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Mixes two public fields with properties of each type the mapping handles, so AsModel
        /// must fill both kinds of member.
        /// </summary>
        public class Grade
        {
            public string Code;
            public int Credit;
            public string Subject { get; set; }
            public DateTime Posted { get; set; }
            public TimeSpan Length { get; set; }
            public bool Passed { get; set; }
            public byte Term { get; set; }
            public short Room { get; set; }
            public int Seat { get; set; }
            public long Id { get; set; }
            public decimal Score { get; set; }
            public double Rate { get; set; }
            public float Weight { get; set; }
            public object Note { get; set; }
        }

        /// <summary>
        /// Holds a nullable DateTime property to check that nulls survive in both directions.
        /// </summary>
        public class Review
        {
            public DateTime? Checked { get; set; }
        }

        [Fact]
        public void RowsBecomeModelsWithTypedPropertiesAndFieldsAndBack()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
            try
            {
                var grades = new List<Grade>
                {
                    new Grade { Subject = "Art", Posted = new DateTime(2024, 3, 15, 10, 30, 0), Length = TimeSpan.FromMinutes(90), Passed = true, Term = 2, Room = 301, Seat = 12, Id = 5000000000L, Score = 3.5m, Rate = 0.25, Weight = 1.5f, Note = "good" },
                };
                // Columns.Add throws on a duplicate name, so AsDataTable made no columns for the
                // fields Code and Credit. They are added by hand for AsModel to fill.
                var dt = grades.AsDataTable();
                // A TimeSpan property keeps its own column type rather than becoming text.
                Assert.Equal(typeof(TimeSpan), dt.Columns["Length"].DataType);
                dt.Columns.Add("Code");
                dt.Columns.Add("Credit", typeof(int));
                dt.Rows[0]["Code"] = "A1";
                dt.Rows[0]["Credit"] = 3;

                var model = dt.AsModel<Grade>().Single();
                Assert.Equal("A1", model.Code);
                Assert.Equal(3, model.Credit);
                var expected = grades[0];
                // Every property comes back equal, including a long past Int32's range, a float
                // and an object.
                Assert.Equal(
                    new object[] { expected.Subject, expected.Posted, expected.Length, expected.Passed, expected.Term, expected.Room, expected.Seat, expected.Id, expected.Score, expected.Rate, expected.Weight, expected.Note },
                    new object[] { model.Subject, model.Posted, model.Length, model.Passed, model.Term, model.Room, model.Seat, model.Id, model.Score, model.Rate, model.Weight, model.Note });
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void NullCellsGiveDefaultsAndNulls()
        {
            var dt = new DataTable();
            dt.Columns.Add("Code");
            dt.Columns.Add("Credit", typeof(int));
            foreach (var name in new[] { "Subject", "Posted", "Passed", "Score", "Note" })
            {
                dt.Columns.Add(name);
            }
            // A new row holds DBNull in every column.
            dt.Rows.Add(dt.NewRow());

            var model = dt.AsModel<Grade>().Single();
            // DBNull becomes null for string and object members and the default for value types,
            // which is DateTime.MinValue for the date.
            Assert.Null(model.Code);
            Assert.Equal(0, model.Credit);
            Assert.Null(model.Subject);
            Assert.Equal(DateTime.MinValue, model.Posted);
            Assert.False(model.Passed);
            Assert.Equal(0m, model.Score);
            Assert.Null(model.Note);

            var reviews = new List<Review> { new Review { Checked = new DateTime(2024, 3, 16) }, new Review() }.AsDataTable();
            // The nullable property gives a column of the underlying DateTime type, and its null
            // comes back as null.
            Assert.Equal(typeof(DateTime), reviews.Columns["Checked"].DataType);
            Assert.Equal(new DateTime?[] { new DateTime(2024, 3, 16), null }, reviews.AsModel<Review>().Select(r => r.Checked));
        }

        [Fact]
        public void AsDataTableInt16KeepsOnlyInt32AndInt64TypedOrMakesOneColumnInt16()
        {
            var dt = new DataTable();
            dt.Columns.Add("Long", typeof(long));
            dt.Columns.Add("Int", typeof(int));
            dt.Columns.Add("Short", typeof(short));
            dt.Columns.Add("Score", typeof(decimal));
            dt.Columns.Add("Count", typeof(string));
            dt.Rows.Add(1L, 2, (short)3, 4.5m, "6");

            // With no argument, the Int64 and Int32 columns keep their type and every other
            // column, Int16 and decimal included, becomes text, so 4.5m reads "4.5".
            var all = dt.AsDataTableInt16();
            Assert.Equal(new[] { typeof(long), typeof(int), typeof(string), typeof(string), typeof(string) }, all.DataColumns().Select(c => c.DataType));
            Assert.Equal(new object[] { 1L, 2, "3", "4.5", "6" }, all.Rows[0].ItemArray);

            // Given index 4, only that column turns Int16, parsing "6" to 6; the decimal column at
            // index 3 keeps its type.
            var one = dt.AsDataTableInt16(4);
            Assert.Equal(typeof(short), one.Columns[4].DataType);
            Assert.Equal((short)6, one.Rows[0][4]);
            Assert.Equal(typeof(decimal), one.Columns[3].DataType);
        }
    }
}
