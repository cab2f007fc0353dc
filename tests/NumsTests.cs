/*
 * Checks the Nums helpers: primality, stepping to the next or previous prime, and clamping int,
 * long and double values into a range.
 */
using Xunit;

namespace LannoRia.Tests
{
    public class NumsTests
    {
        #region Primes
        [Fact]
        public void PrimesAndCompositesAreTold()
        {
            foreach (long p in new long[] { 2, 3, 5, 7, 11, 13, 29, 97, 7919 })
                Assert.True(Nums.isPrime(p), p + " is prime");
            // Negatives, 0 and 1 count as not prime, as do squares of primes such as 7921 = 89×89.
            foreach (long c in new long[] { -7, -1, 0, 1, 4, 9, 15, 25, 35, 49, 121, 169, 7921 })
                Assert.False(Nums.isPrime(c), c + " is not prime");
        }
        [Fact]
        public void NextAndPreviousPrimeStepAcrossFiveAndKeepTheirBounds()
        {
            // Both step strictly past the argument and skip composites: from 7 the next prime is
            // 11, passing over 9, and the previous is 5.
            Assert.Equal(5, Nums.nextPrime(3));
            Assert.Equal(11, Nums.nextPrime(7));
            Assert.Equal(5, Nums.previousPrime(7));
            Assert.Equal(3, Nums.previousPrime(5));
            // 2 is the floor: previousPrime(2), previousPrime(-8) and nextPrime(1) all give 2.
            Assert.Equal(2, Nums.previousPrime(2));
            Assert.Equal(2, Nums.nextPrime(1));
            Assert.Equal(2, Nums.previousPrime(-8));
            // No long exceeds long.MaxValue, so nextPrime there is expected to return the same
            // prime as previousPrime.
            Assert.Equal(9223372036854775783, Nums.nextPrime(long.MaxValue));
            Assert.Equal(9223372036854775783, Nums.previousPrime(long.MaxValue));
        }
        #endregion

        #region Capping
        [Fact]
        public void CapNumGivesTheNearestBoundOrTheValue()
        {
            Assert.Equal(1, Nums.capNum(-4, 1, 10));
            Assert.Equal(10, Nums.capNum(15, 1, 10));
            Assert.Equal(7, Nums.capNum(7, 1, 10));
            Assert.Equal(1L, Nums.capNum(-4L, 1L, 10L));
            Assert.Equal(10L, Nums.capNum(15L, 1L, 10L));
            Assert.Equal(7L, Nums.capNum(7L, 1L, 10L));
            Assert.Equal(0.5, Nums.capNum(0.25, 0.5, 1.5));
            Assert.Equal(1.5, Nums.capNum(2.0, 0.5, 1.5));
            Assert.Equal(0.75, Nums.capNum(0.75, 0.5, 1.5));
        }
        #endregion
    }
}
