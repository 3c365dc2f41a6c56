/*
 * Holds one calibration point as public mutable fields: an energy offset A, a slope B, a width
 * value and two integer scales. The copy constructor and Copy duplicate the values field by field,
 * and ToChannel maps an energy to a spectrum channel using A and B.
 */
using System;

namespace Pm1406Library
{
    public class EnergyCalibrationPoint
    {
        public int nScale1;
        public int nScale2;

        public double dCoeffA;
        public double dCoeffB;
        public double dFwhm;

        /// <summary>
        /// Arguments come coefficients first and scales last, unlike the field order.
        /// </summary>
        public EnergyCalibrationPoint(double coeffA, double coeffB, double fwhm, int scale1, int scale2)
        {
            nScale1 = scale1;
            nScale2 = scale2;

            dCoeffA = coeffA;
            dCoeffB = coeffB;
            dFwhm = fwhm;
        }
        public EnergyCalibrationPoint(EnergyCalibrationPoint point)
        {
            nScale1 = point.nScale1;
            nScale2 = point.nScale2;

            dCoeffA = point.dCoeffA;
            dCoeffB = point.dCoeffB;
            dFwhm = point.dFwhm;
        }

        public void SetData(double coeffA, double coeffB, double fwhm, int scale1, int scale2)
        {
            nScale1 = scale1;
            nScale2 = scale2;

            dCoeffA = coeffA;
            dCoeffB = coeffB;
            dFwhm = fwhm;
        }

        /// <summary>
        /// Overwrites this instance rather than creating a new one, and returns it so the call can
        /// be used in an expression.
        /// </summary>
        public EnergyCalibrationPoint Copy(EnergyCalibrationPoint point)
        {
            nScale1 = point.nScale1;
            nScale2 = point.nScale2;
            dCoeffA = point.dCoeffA;
            dCoeffB = point.dCoeffB;
            dFwhm = point.dFwhm;
            return this;
        }

        /// <summary>
        /// Converts an energy to a channel for an nMax-channel spectrum, clamped to nMax−1; a
        /// near-zero slope gives channel 0.
        /// </summary>
        public uint ToChannel(double energy, uint nMax)
        {
            // Example: A=0, B=3, energy 300, nMax 128 gives 100 / 8 = channel 12.
            var channel = Math.Abs(dCoeffB) < 0.000001 ? 0.0 : (energy - dCoeffA)/dCoeffB / (1024.0 / nMax);
            // Energies below A give a negative channel and are clamped to 0. The cast then
            // truncates, e.g. 12.5 becomes 12.
            if (channel < 0)
            {
                channel = 0;
            }
            if (channel >= nMax)
            {
                channel = nMax - 1;
            }
            return (uint)channel;
        }
    }
}
