/*
 * Declares the COM event delegate signatures for measurement start, measurement stop and
 * test-module stop, plus the stop-reason enum. Each is tagged with TypeIdentifier so it matches
 * the type library's type by GUID and name.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace CANoe
{
    [TypeIdentifier("7f31deb0-5bcc-11d3-8562-00105a3e017b", "CANoe._IMeasurementEvents_OnStartEventHandler")]
    public delegate void _IMeasurementEvents_OnStartEventHandler();

    [TypeIdentifier("7f31deb0-5bcc-11d3-8562-00105a3e017b", "CANoe._IMeasurementEvents_OnStopEventHandler")]
    public delegate void _IMeasurementEvents_OnStopEventHandler();

    [TypeIdentifier("7f31deb0-5bcc-11d3-8562-00105a3e017b", "CANoe._ITSTestModuleEvents_OnStopEventHandler")]
    public delegate void _ITSTestModuleEvents_OnStopEventHandler([In] eTestModuleStopReason reason);

    [TypeIdentifier("7f31deb0-5bcc-11d3-8562-00105a3e017b", "CANoe.eTestModuleStopReason")]
    public enum eTestModuleStopReason
    {
        /// <summary>
        /// The members take the implicit values 0, 1 and 2 in this order.
        /// </summary>
        cTestModuleEnd,
        cUserAbortion,
        cGeneralError
    }

}
