/*
 * Callback signature for reporting an error, given its sender, a 64-bit number and a message.
 */
using System;
using System.Runtime.InteropServices;

namespace BelneLia.Hydraulics.Data
{
    [Guid("7473878C-9599-4FE1-91E5-D75D9F2D3C7E")]
    public delegate void ErrorHandler(object Sender, Int64 ErrorNumber, String ErrorMessage);
}
