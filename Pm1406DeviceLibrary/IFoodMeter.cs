/*
 * Members a measuring device exposes to its callers: device and process state, sample and standard
 * selection, background checks, the latest MeasurementResult, spectrum saving and state changes
 * through SetState. Several settings, such as spectra path, volume and thresholds, are write-only,
 * so callers cannot read them back through this interface.
 */
using System;
using Pm1406Library;

namespace Pm1406DeviceLibrary
{
    public interface IFoodMeter
    {
        DeviceState DeviceState { get; }
        CurrentProcessState ProcessState { get; }
        void Stop();
        Double ExampleDensity { get; set; }
        String SpectraPath { set; }
        Double ExampleVolume { set; }

        Double MinDetectableActivityCs { get; }
        Double MinDetectableActivityK { get; }

        TimeSpan StorageTime { get; }
        Double ThresholdActivityCs { set; }
        Double ThresholdActivityK { set; }

        String SettingsStringKey { get; set; }

        Standard CurrentStandard { get; set; }
        Sample CurrentSample { get; set; }

        Boolean IsSampleCanBeMeasured();
        Boolean IsBkgMeasured { get; }
        Boolean IsNewBkgMeasured(String strNewKey);
        Boolean IsBkgStandardMeasured(Standard standard);
        MeasurementResult Measurement { get; }
        /// <summary>
        /// bScale defaults to true when a caller omits it.
        /// </summary>
        void SaveSpectrumToFile(string strFileName, bool bScale = true);

        void StoreBackground();

        void SetState(DeviceState state, bool bContinue = false);
        void Close();

        int MeasurementTime { get; set; }
        String SerialNumber { get; }
        Boolean IsMetrology { get; set; }
        Boolean ShowNotDetected { get;set;}
    }
}
