/*
 * Checks the helper's standard deviation and password generator against fixed inputs, lengths and
 * the empty case.
 */
using System.Linq;
using Helper;
using Xunit;

namespace Helper.Tests
{
    public class CalculationTests
    {
        [Fact]
        public void StdDevIsTheSampleDeviationAndZeroWhenEmpty()
        {
            // The sample deviation divides by n−1: the mean is 5, the squared deviations sum to
            // 32, 32/7 ≈ 4.571, and its root is 2.138; dividing by 8 would give 2.0.
            Assert.Equal(2.138, HelperCalculation.StdDev(new double[] { 2, 4, 4, 4, 5, 5, 7, 9 }), 3);
            Assert.Equal(0, HelperCalculation.StdDev(Enumerable.Empty<double>()));
        }

        [Fact]
        public void CreatePasswordGivesTheLengthAskedInCapitalsAndDigits()
        {
            var password = HelperCalculation.CreatePassword(64);
            Assert.Equal(64, password.Length);
            Assert.Matches("^[A-Z0-9]+$", password);
            Assert.Equal("", HelperCalculation.CreatePassword(0));
        }
    }
}
