using System;

namespace LannoRia
{
    public class Nums
    {
        /// <summary>
        /// Answers 5 and every number up to 3 directly, and checks divisibility by 2, 3 and 5 first. It then trial-divides by numbers of
        /// the form 6k+1 and 6k+5, because every other residue mod 6 shares a factor 2 or 3. For
        /// example, 49 has sq 7, and i = 6 tests 7 and returns false.
        /// </summary>
        public static bool isPrime(long num)
        {
            //http://en.wikipedia.org/wiki/Primality_test
            long sq = (long)Math.Sqrt(num);
            if (num <= 1)
            {
                return false;
            }
            else if (num == 2)
            {
                return true;
            }
            else if (num == 3 || num == 5)
            {
                return true;
            }
            else if (num % 2 == 0)
            {
                return false;
            }
            else if (num % 3 == 0)
            {
                return false;
            }
            else if (num % 5 == 0)
            {
                return false;
            }
            for (long i = 6; i < sq; i += 6)
            {
                if (num % (i + 1) == 0) return false;
                if (num % (i + 5) == 0) return false;
            }
            return true;
        }
        /// <summary>
        /// Inputs below 2 return 2 and inputs above the constant return the constant. Otherwise it
        /// returns the first value after num that isPrime accepts, e.g. 7 gives 11.
        /// </summary>
        public static long nextPrime(long num)
        {
            long value = num;
            if (value < 2)
            {
                return 2;
            }
            else if (value > 9223372036854775783)
            {
                return 9223372036854775783;
            }
            do
            {
                value++;
            } while (!(isPrime(value)));
            return value;
        }
        /// <summary>
        /// Same bounds as nextPrime, searching downward, e.g. 10 gives 7. 2 also gives 2, as no prime
        /// lies below it.
        /// </summary>
        public static long previousPrime(long num)
        {
            long value = num;
            if (value <= 2)
            {
                return 2;
            }
            else if (value > 9223372036854775783)
            {
                return 9223372036854775783;
            }
            do
            {
                value--;
            } while (!(isPrime(value)));
            return value;
        }

        /// <summary>
        /// min is tested first, so when min &gt; max the result is always min or max. With min 10
        /// and max 5, 7 gives 10 and 12 gives 5.
        /// </summary>
        public static int capNum(int value, int min, int max)
        {
            if (value < min)
                return min;
            else if (value > max)
                return max;
            else
                return value;
        }
        public static double capNum(double value, double min, double max)
        {
            if (value < min)
                return min;
            else if (value > max)
                return max;
            else
                return value;
        }
        public static long capNum(long value, long min, long max)
        {
            if (value < min)
                return min;
            else if (value > max)
                return max;
            else
                return value;
        }
    }
}
