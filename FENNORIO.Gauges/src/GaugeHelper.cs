/*
 * Divides the Min-to-Max range by Steps, returning that step size, rounded up to a whole number
 * when fractional.
 */
using System;

namespace FENNORIO.Gauges
{
    internal class GaugeHelper
    {
        public static double GetTickMarkValue(decimal Min, decimal Max, int Steps)
        {
            double step = Convert.ToDouble(Max - Min) / Steps;
            double modulo = step - (int)step;
            if (modulo == 0)
            {
                return step;
            }
            else
            {
                // Example: Min 0, Max 10, Steps 3 gives 3.33, truncated after adding one, so 4.
                return (int)(step + 1);
            }
        }
    }
}
