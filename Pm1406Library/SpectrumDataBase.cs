/*
 * Holds a fixed-length array of channel counts that Add fills in order until it is full, together
 * with measurement time and temperature. The two subclasses fix the length at 1024 and 128
 * channels. Scale re-bins the counts with a channel-dependent boundary formula. A spectrum at
 * least two times shorter than 1024 channels is first stretched to that resolution and then
 * averaged back. Copy and Subtract build new spectra from the current counts.
 */
using System;
using System.Linq;

namespace Pm1406Library
{
    public class SpectrumDataBase
    {
        /// <summary>
        /// The resolution Scale works at; a 128-channel spectrum is stretched by 1024/128 = 8.
        /// </summary>
        public const int MAX_LENGTH = 1024;

        private readonly int _length;
        private readonly uint[] _data;

        /// <summary>
        /// Number of channels filled so far; Add and the Data setter advance it, and IsSpectrumFull
        /// compares it with _length.
        /// </summary>
        private int _position;

        public int Temperature { get; set; }

        public uint Time { get; set; }

        public uint[] Data
        {
            get
            {
                // Returns the live array rather than a copy, so callers such as ReadSpectrum can
                // write channels through it.
                return _data;
            }
            private set
            {
                // Copies at most _length values and marks that many as filled: 200 values into a
                // 128-channel spectrum copy 128, while fewer values leave the rest zero and the
                // spectrum not full.
                _position = value.Length < _length ? value.Length : _length;
                Array.Copy(value, _data, _position);
            }
        }

        protected SpectrumDataBase(int length)
        {
            _length = length;
            _data = new uint[_length];
            _position = 0;
            Time = 0;
            Temperature = 0;
        }

        protected SpectrumDataBase(int length, uint[] data)
        {
            _length = length;
            _data = new uint[_length];
            // _data must be allocated before this line because the setter copies into it.
            Data = data;
            Time = 0;
            Temperature = 0;
        }

        public void Add(uint[] data, int length)
        {
            // A part that would run past the end is dropped whole, not truncated, and null is
            // ignored.
            if (data != null && _position + length <= _length)
            {
                Array.Copy(data, 0, _data, _position, length);
                _position += length;
            }
        }

        public bool IsSpectrumFull()
        {
            return _position >= _length;
        }

        public void Scale(int nK1, int nK2)
        {
            if (nK1 == 0 && nK2 == 0)
            {
                return;
            }
            // Integer division: 1024 channels give 1, so scaling happens in place, while 128
            // channels give 8.
            var coeff = MAX_LENGTH / _length;
            if (coeff < 2)
            {
                Scale(nK1, nK2, _data);
                return;
            }
            // For 128 channels, each channel is repeated 8 times, scaled at 1024 resolution, and
            // then each group of 8 is averaged back.
            var arr = Stretch(coeff);

            Scale(nK1, nK2, arr);

            Compress(arr, coeff);
        }

        private uint[] Stretch(int coeff)
        {
            var arr = new uint[_length * coeff];
            for (var i = 0; i < _length; ++i)
            {
                for (var j = 0; j < coeff; ++j)
                {
                    arr[i * coeff + j] = _data[i];
                }
            }
            return arr;
        }

        private void Compress(uint[] data, int coeff)
        {
            for (var i = 0; i < _length; ++i)
            {
                _data[i] = 0;
                for (var j = 0; j < coeff; ++j)
                {
                    _data[i] += data[i * coeff + j];
                }
                // The integer average truncates, so a group summing to 15 over 8 gives 1.
                _data[i] = (uint)(_data[i] / coeff);
            }
        }

        /// <summary>
        /// Re-bins counts with boundaries fn = n - K1/n - K2/n² for n = i + 1; output bin i gathers
        /// the source channels from the previous boundary up to fn, including the fractional share
        /// of the edge channel.
        /// </summary>
        private static void Scale(int nK1, int nK2, uint[] source)
        {
            try
            {
                var target = new uint[source.Length];
                var fnPrevious = 0.0;
                uint nRest = 0;
                for (var i = 1; i < source.Length - 1; ++i)
                {
                    double fn = (i + 1) - (double)nK1 / (i + 1) - (double)nK2 / ((i + 1) * (i + 1));
                    // Bins are skipped until the previous boundary reaches 2. With K1 = 10 and K2
                    // = 0, the boundaries for i = 1 to 5 are -3, -0.33, 1.5, 3 and 4.33, so bin 5
                    // is the first one filled: source[3] plus a third of source[4].
                    if (fnPrevious < 2)
                    {
                        fnPrevious = fn;
                        continue;
                    }
                    // A boundary past the end leaves that bin at 0, as do bin 0 and the last bin.
                    if (fnPrevious >= source.Length || fn >= source.Length)
                    {
                        continue;
                    }
                    target[i] = source[(int)fnPrevious] - nRest;
                    int j;
                    for (j = (int)(fnPrevious + 1); j < (int)fn; ++j)
                    {
                        target[i] += source[j];
                    }
                    // The fractional share counted here is subtracted from the next bin's first
                    // channel so that it is not counted twice.
                    nRest = (uint)(source[j] * (fn - (int)fn));
                    target[i] += nRest;
                    fnPrevious = fn;
                }
                // source is overwritten only here, so an exception anywhere earlier is swallowed
                // and leaves the counts unchanged.
                Array.Copy(target, source, source.Length);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sums from the smaller bound up to, but not including, the larger one: [10, 20] sums
        /// channels 10 to 19. A wrong size, equal bounds or a bound at or past the length give 0.
        /// </summary>
        public uint CountsInRange(uint[] range)
        {
            uint ncounts = 0;
            if (range != null && range.Length == 2 && range.Max() != range.Min() && range.Max() < _length)
            {
                for (uint i = range.Min(); i < range.Max(); ++i)
                {
                    ncounts += Data[i];
                }
            }
            return ncounts;
        }

        public SpectrumDataBase Copy()
        {
            // Always returns the base type, even for a SpectrumData source; the setter copies the
            // counts into a new array.
            return new SpectrumDataBase(_length, Data)
                           {
                               Temperature = Temperature,
                               Time = Time
                           };
        }

        public SpectrumDataBase Subtract(SpectrumDataBase spectrum)
        {
            var resultData = new SpectrumDataBase(_length, Data)
                                 {
                                     Temperature = Temperature
                                 };
            if (spectrum != null)
            {
                for (var i = 0; i < _length; ++i)
                {
                    // Subtraction is per channel and clamped at zero; the other spectrum must have
                    // at least _length channels.
                    if (resultData.Data[i] >= spectrum.Data[i])
                    {
                        resultData.Data[i] -= spectrum.Data[i];
                    }
                    else
                    {
                        resultData.Data[i] = 0;
                    }
                }
                // Time is clamped the same way, so a longer background time gives 0.
                resultData.Time = Time > spectrum.Time ? Time - spectrum.Time : 0;
            }
            else
            {
                resultData.Time = Time;
            }
            return resultData;
        }
    }

    public class SpectrumData : SpectrumDataBase
    {
        private const int _LENGTH = 1024;

        public SpectrumData()
            : base(_LENGTH)
        {
        }

        public SpectrumData(uint[] data)
            : base(_LENGTH, data)
        {
        }
    }

    public class SpectrumDataShort : SpectrumDataBase
    {
        private const int _LENGTH = 128;

        public SpectrumDataShort()
            : base(_LENGTH)
        {
        }

        public SpectrumDataShort(uint[] data)
            : base(_LENGTH, data)
        {
        }
    }
}
