/*
 * Codes shared by the device classes. ResultCode values match the DeviceException subclasses.
 * ValueQual marks each measured value; background measurement uses NotReady until enough time has
 * accumulated and Normal after that.
 */
namespace Pm1406DeviceLibrary
{
    public enum ResultCode
    {
        ResultCodeOk = 0,
        ResultCodeSample = 1,
        ResultCodeStandard = 2,
        ResultCodeBackground = 3,
    }

    public enum CurrentProcessState
    {
        Stop = 0,
        Run,
    }

    public enum DeviceState
    {
        DeviceStateNone,
        DeviceStateConnected,
        DeviceStateBkgCheck,
        DeviceStateBkgMeasure,
        DeviceStateActivity,
        DeviceStateDoseRateMeasurement,
    }

    public enum DeviceProcessResult
    {
        DeviceProcessResultOk,
        DeviceProcessResultNoDevice,
        DeviceProcessResultStop,
    }

    public enum MeasuredValueType
    {
        MeasuredValueTypeDer,
        MeasuredValueTypeK40,
        MeasuredValueTypeCs137,
    }

    public enum ValueQual
    {
        /// <summary>
        /// NotAvaliable is -1, so Unknown starts the remaining values at 0.
        /// </summary>
        ValueQualNotAvaliable = -1,
        ValueQualUnknown,
        ValueQualNotReady,
        ValueQualNormal,
        ValueQualParamsThr1,
        ValueQualParamsThr2,
	    ValueQualOvl,
    }


}
