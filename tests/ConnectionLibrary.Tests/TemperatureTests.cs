/*
 * Checks that temperature replies parse and convert between the C, F, K and R scales, and that a
 * laser reports its baseplate temperature in the scale chosen by Temperature.CurrentScale. That
 * scale is static and shared by every test, so the device test sets it inside a try and puts C
 * back in the finally block.
 */
using ConnectionLibrary;
using Xunit;

namespace ConnectionLibrary.Tests
{
    public class TemperatureTests
    {
        [Theory]
        [InlineData("100.0 C", Temperature.Scale.F, 212f)]
        [InlineData("32F", Temperature.Scale.K, 273.15f)]
        [InlineData("300 K", Temperature.Scale.C, 26.85f)]
        [InlineData("491.67R", Temperature.Scale.C, 0f)]
        [InlineData("100.0 c", Temperature.Scale.F, 212f)]  // scale letter in either case
        [InlineData("32f", Temperature.Scale.K, 273.15f)]
        [InlineData("25", Temperature.Scale.R, 536.67f)]    // no letter: the current scale (C)
        public void RepliesConvertBetweenScales(string reply, Temperature.Scale to, float expected)
        {
            // ToScale must both convert the number and relabel ThisScale, and the test checks each
            // one. For example, 25 with no letter is taken as C, and 25 * 9 / 5 + 491.67 gives
            // 536.67 R.
            var t = Temperature.Parse(reply).ToScale(to);
            Assert.Equal(to, t.ThisScale);
            // A precision of 2 compares the values rounded to two decimals, which absorbs float
            // error in conversions such as 300 - 273.15.
            Assert.Equal(expected, t.Value, 2);
        }

        [Fact]
        public void DeviceTemperaturesComeInTheChosenScale()
        {
            var comm = new FakeComm();
            // The fake reply is keyed by the exact query, whose trailing F matches the scale set
            // before the property is read.
            comm.Values["SOUR:TEMP:BAS? F"] = "77.00F";
            var laser = new LX_Laser(comm);
            Temperature.CurrentScale = Temperature.Scale.F;
            try
            {
                var t = laser.BaseplateTemperature_AsTemp;
                Assert.Equal(Temperature.Scale.F, t.ThisScale);
                Assert.Equal(77f, t.Value, 2);
                Assert.Equal(25f, t.ToCelsius().Value, 2);
                // A reply that holds no readable temperature must raise FormatException rather
                // than return a value.
                Assert.Throws<System.FormatException>(() => laser.AsTemperature("ERR-100"));
            }
            finally
            {
                Temperature.CurrentScale = Temperature.Scale.C;
            }
        }
    }
}
