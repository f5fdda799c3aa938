/*
 * Drives one numeric tag through simulated values: each Simulate method computes a value from the
 * tag's current minimum and maximum and writes it into the tag's value. Callers supply the tick or
 * angle on every call. Only the seeded random generator carries state between calls, and IsPaused
 * reparses the tag's communication string on each access.
 */
using System;
using Kernel.Helpers;
using Kernel.Tag;
using Kernel;

namespace SimulationEngine
{
    public class SimItem
    {
        protected bool _applyLinearReturn;
        protected ITagNumeric _tag;
        public SimulationType _simType;
        /// <summary>
        /// Seeded per item, so equal seeds repeat the same sequence.
        /// </summary>
        private Random rand_cycle;

        public SimItem(ITagNumeric tag, ISimURI uri, int seed)
        {
            _tag = tag;
            _simType = uri.SimType;
            _applyLinearReturn = uri.ApplyLinearReturn;
            rand_cycle = new Random(seed);
        }

        /// <summary>
        /// Linear simulation. Min value = min val of the tag. Simulates to max and back to min value.
        /// </summary>
        public void SimulateLinear(int tick, int halfMaxTick)
        {
            double min, max, x0, y0, valY;

            min = _tag.MinValue.ValueReal;
            max = _tag.MaxValue.ValueReal;
            // For min 0, max 100 and halfMaxTick 50, x0 = 1 and y0 = -1, so the rising branch
            // gives (tick - 1) * x0.
            x0 = (max - min) / (halfMaxTick * 2);
            y0 = min - x0;

            if (!_applyLinearReturn || tick <= halfMaxTick)
            {
                valY = tick * x0 + y0 - min;
            }
            else
            {
                // Mirrors the ramp: with the numbers above, tick 51 gives 50 and tick 100 gives 1.
                valY = -1.0 * ((tick - (halfMaxTick * 2)) * x0 + y0 - min);
            }

            // With a return the ramp must cover the range in halfMaxTick ticks, so the offset is
            // doubled: 50 becomes 100.
            if (_applyLinearReturn)
                valY *= 2;
            valY += min;

            if (valY > max)
                valY = max;
            if (valY < min)
                valY = min;

            if (_tag.StringType == EnumTagType.Integer.ToString())
                valY = Math.Truncate(valY);

            _tag.Value.ValueReal = valY;

            return;
        }

        /// <summary>
        /// Sine wave simulation.
        /// </summary>
        public void SimulateSine(double x)
        {
            double newX, axisY, axisX, valY;

            newX = Math.Sin(x);
            // Amplitude is half the range around the midpoint. For min 0 and max 10, SemiSineUp
            // folds negative sines up to stay in 5..10, and SemiSineDown folds positive ones down
            // to stay in 0..5.
            axisX = (_tag.MaxValue.ValueReal - _tag.MinValue.ValueReal) / 2;
            axisY = 0;

            if (_simType == SimulationType.SemiSineDown)
            {
                axisY = (double)(_tag.MaxValue.ValueScript - axisX);
                if (newX > 0)
                {
                    newX *= -1;
                }
            }
            else if (_simType == SimulationType.SemiSineUp)
            {
                axisY = (double)(_tag.MinValue.ValueScript + axisX);
                if (newX < 0)
                {
                    newX *= -1;
                }
            }
            else
            {
                axisY = (double)(_tag.MinValue.ValueScript + axisX);
            }

            valY = newX * axisX + axisY;

            if (_tag.StringType == EnumTagType.Integer.ToString())
                valY = Math.Truncate(valY);

            _tag.Value.ValueReal = valY;

            return;
        }

        /// <summary>
        /// Random number simulation. Generates a random number.
        /// </summary>
        public void SimulateRandomNumbers()
        {
            int min, max;
            double fraction;
            int randomInt;

            if (_tag.Type == EnumTagType.Float)
            {
                // Random.Next takes int bounds, so out-of-range limits are clamped.
                if (_tag.MinValue.ValueReal < int.MinValue)
                {
                    min = int.MinValue;
                }
                else
                {
                    min = Convert.ToInt32(_tag.MinValue.ValueReal);
                }

                if (_tag.MaxValue.ValueReal > int.MaxValue)
                {
                    max = int.MaxValue;
                }
                else
                {
                    max = Convert.ToInt32(_tag.MaxValue.ValueReal);
                }
                // Next excludes max and throws if min exceeds it; the fraction is rounded to four
                // decimals.
                int wholePart = rand_cycle.Next(min, max);
                fraction = rand_cycle.NextDouble();
                fraction = Convert.ToDouble(fraction.ToString("#0.0000"));
                _tag.Value.Value = wholePart + fraction;
            }
            else if (_tag.Type == EnumTagType.Integer)
            {
                // Max is again excluded; tags of other types are left unchanged.
                randomInt = rand_cycle.Next(_tag.MinValue.ValueInt, _tag.MaxValue.ValueInt);
                _tag.Value.Value = randomInt;
            }

            return;
        }

        public bool IsPaused => new SimURI(_tag.Comm.ValueString).Paused;
    }
}
