/*
 * Holds a table of 20 calibration points on a 4 °C grid and returns, for any temperature, a point
 * linearly interpolated between its two neighbouring grid points. Add fills slots in order and
 * makes IsFull true once all 20 are filled, while Insert overwrites a slot by index. Slots that
 * were never filled stay null.
 */
using System;

namespace Pm1406Library
{
    public class EnergyCalibration
    {
        /// <summary>
        /// Byte widths for parsing raw tables: each point has two 16-bit scales, 4 bytes in all,
        /// and three 4-byte floats, 12 bytes in all.
        /// </summary>
        internal const int SIZE_K = 2;        // scale1/scale2
        internal const int SIZE_E = 4;        // coeff
        internal const int SIZE_K_LINE = 2 * SIZE_K;
        internal const int SIZE_E_LINE = 3 * SIZE_E;

        private const int _NUMBER = 20;

        /// <summary>
        /// Point i covers −20 + 4·i °C, so 20 points span −20 to 56 °C.
        /// </summary>
        private const int TEMPERATURE_START = -20;
        private const int TEMPERATURE_STEP = 4;

        private EnergyCalibrationPoint[] _calibrations;
        int _nPosition;

        public EnergyCalibration()
        {
            _calibrations = new EnergyCalibrationPoint[_NUMBER];
            _nPosition = 0;
        }

        public static int Size()
        {
            return _NUMBER;
        }

        public EnergyCalibrationPoint GetByTemperature(int nTemperature)
        {
            // Integer division truncates toward zero, so −21 gives index 0 and is not clamped by
            // the check below.
            var position1 = (nTemperature - TEMPERATURE_START) / TEMPERATURE_STEP;
            var position2 = position1 + 1;
            if (position1 < 0)
            {
                return _calibrations[0];
            }
            // From 56 °C up, position1 reaches 19, so the last point is returned. As at the low
            // end, this is the stored instance, not a copy.
            if (position1 >= _NUMBER - 1)
            {
                return _calibrations[_NUMBER - 1];
            }

            var first = _calibrations[position1];
            var second = _calibrations[position2];
            // Offset above the lower grid point, 0 to 3, e.g. 2 °C for 10 °C gives coeff2 = 0.5.
            var coeff1 = Math.Abs(nTemperature - (position1 * TEMPERATURE_STEP + TEMPERATURE_START));
            var coeff2 = coeff1 / (double)TEMPERATURE_STEP;

            // Each field is second·coeff2 + first·(1 − coeff2). The cast truncates the integer
            // scales, e.g. 10 and 13 at coeff2 0.5 give 11.
            return new EnergyCalibrationPoint(second.dCoeffA / TEMPERATURE_STEP * coeff1 + first.dCoeffA * (1 - coeff2), second.dCoeffB / TEMPERATURE_STEP * coeff1 + first.dCoeffB * (1 - coeff2),
                            second.dFwhm / TEMPERATURE_STEP * coeff1 + first.dFwhm * (1 - coeff2), (int)(second.nScale1 / (double)TEMPERATURE_STEP * coeff1 + first.nScale1 * (1 - coeff2)), (int)(second.nScale2 / (double)TEMPERATURE_STEP * coeff1 + first.nScale2 * (1 - coeff2)));
        }

        public void Add(EnergyCalibrationPoint point)
        {
            if (_nPosition >= _NUMBER)
            {
                return;
            }
            // Stores a copy; calls past 20 points are ignored.
            _calibrations[_nPosition++] = new EnergyCalibrationPoint(point);
        }

        /// <summary>
        /// Does not move the Add position, so IsFull counts only Add calls.
        /// </summary>
        public void Insert(EnergyCalibrationPoint point, int position)
        {
            if (position < 0 || position >= _NUMBER)
            {
                return;
            }
            _calibrations[position] = new EnergyCalibrationPoint(point);
        }

        public bool IsFull()
        {
            return _nPosition >= _NUMBER;
        }
    }
}
