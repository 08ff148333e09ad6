/*
 * Checks parsing of day-first and month-first date text with Buddhist or Gregorian years, the Thai
 * and English formatters, and that empty input gives DateTime.MinValue.
 */
using System;
using Xunit;

namespace Helper.Tests
{
    public class DateTests
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 15);

        [Fact]
        public void ThaiBuddhistAndGregorianDatesAreReadAndWritten()
        {
            // AsDateBE reads a Buddhist-era year: 2567 − 543 = 2024.
            Assert.Equal(Day, "15/03/2567".AsDateBE());
            // AsDateAD also turns the year 2567 into 2024, and it drops the time, since the result
            // equals midnight.
            Assert.Equal(Day, "15/03/2567 10:30".AsDateAD());
            Assert.Equal(Day, "15/03/2024".AsDateBC());
            // AsDateSql reads the month first and likewise drops the time.
            Assert.Equal(Day, "03/15/2024 10:30".AsDateSql());
            Assert.Equal(Day, ((object)"15/03/2567").AsDateBE());

            var time = Day.AddHours(10.5);
            Assert.Equal("15/03/2567", Day.AsShortDateThai());
            // The Thai formatters keep the Buddhist year, while the English ones write 2024.
            Assert.Equal("15/03/2567 10:30:00", time.AsShortDateTimeThai());
            Assert.StartsWith("15 ", Day.AsLongDateThai());
            Assert.EndsWith(" พ.ศ. 2567", Day.AsLongDateThai());
            Assert.Equal("15/03/2024", Day.AsShortDateEnglish());
            Assert.Equal("15/03/2024 10:30:00", time.AsShortDateTimeEnglish());
            Assert.Equal("March 15, 2024", Day.AsLongDateEnglish());
            Assert.Equal("2024-03-15", Day.AsSqlDate());
        }

        [Fact]
        public void EmptyAndMissingDatesGiveMinValue()
        {
            // Blank text, whitespace, DBNull and null all map to MinValue instead of throwing.
            Assert.Equal(DateTime.MinValue, "".AsDateBE());
            Assert.Equal(DateTime.MinValue, " ".AsDateAD());
            Assert.Equal(DateTime.MinValue, DBNull.Value.AsDateAD());
            Assert.Equal(DateTime.MinValue, ((string)null).AsDateBC());
            Assert.Equal(DateTime.MinValue, "".AsDateSql());
            Assert.Equal(DateTime.MinValue, ((object)null).AsDate());
            Assert.Equal(DateTime.MinValue, ((DateTime?)null).AsDateTime());
            Assert.Equal(Day, ((object)Day).AsDate());
            Assert.Equal(Day, ((DateTime?)Day).AsDateTime());
        }
    }
}
