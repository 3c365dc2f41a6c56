/*
 * Exceptions for measurement preconditions: each subclass sets its matching ResultCode in its
 * parameterless constructor, for incorrect standard, incorrect sample or background not measured.
 * ErrorCode is protected, so only the exception hierarchy itself can read it.
 */
using System;

namespace Pm1406DeviceLibrary
{
    public class DeviceException : Exception
    {
        protected ResultCode ErrorCode { get; set; }
    }

    public class EIncorrectStandard : DeviceException
    {
        public EIncorrectStandard() : base() { this.ErrorCode = ResultCode.ResultCodeStandard; }
    }

    public class EIncorrectSample : DeviceException
    {
        public EIncorrectSample() : base() { this.ErrorCode = ResultCode.ResultCodeSample; }
    }

    public class EBkgNotMeasured : DeviceException
    {
        public EBkgNotMeasured() : base() { this.ErrorCode = ResultCode.ResultCodeBackground; }
    }
}
