using System;
using System.Runtime.InteropServices;
using BelneLia.Hydraulics.AHResources;

namespace BelneLia.Hydraulics.Data
{
    /// <summary>
    /// Raised when a value, default or bound falls outside what the property allows; the setters
    /// raise it before storing the new value, so the old one stays in place.
    /// </summary>
    [Guid("9D012A0A-8C0F-4B07-A868-B6E5BC79A01E")]
    public class OutOfBoundsException : ApplicationException
    {
        public OutOfBoundsException(string Message) : base(Message)
        {
        }
        public OutOfBoundsException(string Message, long OldValue) : base(Message)
        {
            _originalValue = OldValue;
        }
        /// <summary>
        /// The old value is kept as a double so one field serves both integer and real properties.
        /// </summary>
        public OutOfBoundsException(string Message, double OldValue) : base(Message)
        {
            _originalValue = OldValue;
        }
        public OutOfBoundsException() : base(Resources.ValueOutOfBounds)
        {
        }
        /// <summary>
        /// Casting truncates toward zero, so a stored 3.9 comes back as 3.
        /// </summary>
        public void GetOriginalValue(out long OriginalValue)
        {
            OriginalValue = (long)_originalValue;
        }
        public void GetOriginalValue(out double OriginalValue)
        {
            OriginalValue = _originalValue;
        }

        private double _originalValue;
    }
}
