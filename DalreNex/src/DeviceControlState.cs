namespace DalreNex
{
    /// <summary>
    /// Lifecycle of the device connection as the IO module reports it.
    /// </summary>
    public enum DeviceControlState
    {   // what do we wish from the Device IO module?  Basically connection for communication - it will arrive how it will..
        Start,              // power up
        Disconnected,       // not connected (at all, yet)
        Connecting,         // in the proces of connecting
        Connected,          // connected
        Disconnecting       // in the process of deciding that we should have not connected for some reason..
    }
}
