/*
 * Checks the Cal PD auto fill search and its sample buffer. LinearInterpolator starts from the
 * previous row's sample and widens until the target reading is straddled. It then bisects, calling
 * its sampler for each new DAC setting. SolveForX extends the line through the points already
 * added, without sampling. SequenceStability keeps a fixed number of samples that can be indexed
 * from either end.
 */
using System;
using BravaTor;
using Xunit;

namespace BravaTor.Tests
{
    public class HelperLinearInterpolatorTests
    {
        // The Cal PD auto fill: from the previous row's sample, straddle the target Pd count, then
        // bisect to the DAC setting whose reading meets it.
        [Theory]
        [InlineData("line", 12000)]
        [InlineData("curve", 3000)]
        [InlineData("curve", 40000)]
        public void AutoFillFindsTheDacSettingForTheTarget(string shape, int target)
        {
            // At DAC 65535 the line reads 65535 × 3 / 10 + 500 = 20160 and the curve reads 65535²
            // / 65536 + 100 = 65634, so every target lies below full scale.
            Func<int, int> pd = shape == "line" ? (Func<int, int>)(x => x * 3 / 10 + 500) : x => (int)((long)x * x / 65536) + 100;
            int samples = 0;
            var li = new LinearInterpolator(x => { samples++; return pd(x); });

            li.Add(65535, pd(65535));
            li.Straddle(target);
            int dac = li.Bisect();

            // The result may miss the target by at most one DAC step's change in reading, plus 1
            // for the integer steps.
            Assert.True(Math.Abs(pd(dac) - target) <= Math.Abs(pd(dac + 1) - pd(dac)) + 1, shape + " " + dac + " -> " + pd(dac));
            Assert.True(samples <= 2 * LinearInterpolator.MAX_STEPS);
            Assert.Contains("target " + target, li.ToString());
        }

        [Fact]
        public void LastRowIsSolvedAlongTheLineThroughTheTwoRowsAbove()
        {
            // The sampler throws, so SolveForX must work from the two added points only. Slope 0.3
            // gives x = 0 at 0 and x = 3000 at 900.
            var li = new LinearInterpolator(x => { throw new InvalidOperationException("no sampling"); });
            li.Add(1000, 300);
            li.Add(2000, 600);
            Assert.Equal(0, li.SolveForX(0));
            Assert.Equal(3000, li.SolveForX(900));
        }

        // The auto fill's sample buffer: [0] is the oldest sample and [-1] the newest, before and
        // after it wraps.
        [Theory]
        [InlineData(2, 1, 20)]
        [InlineData(2, -2, 10)]
        [InlineData(7, 0, 30)]
        [InlineData(7, -1, 70)]
        public void SampleBufferCountsFromTheOldestAndBackFromTheNewest(int adds, int index, int sample)
        {
            // Holds 5 samples. After 2 adds it holds 10, 20, so [1] = 20 and [-2] = 10. After 7
            // adds only 30 to 70 remain, so [0] = 30 and [-1] = 70.
            var samples = new SequenceStability(5);
            for (int i = 1; i <= adds; i++)
                samples.Add(i * 10);
            Assert.Equal(sample, samples[index]);
        }

        [Fact]
        public void TargetAboveTheFullScaleReadingCannotBeStraddled()
        {
            var li = new LinearInterpolator(x => x / 2);
            li.Add(65535, 32767);
            // Full scale reads 65535 / 2 = 32767, below 40000, so no setting can straddle the
            // target.
            Assert.Throws<AutoFillInitException>(() => li.Straddle(40000));
        }
    }
}
