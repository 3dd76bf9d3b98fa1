/// <summary>
/// Five connection lifecycle states, Disconnected through InitializingApplication, valued 0 to 4 by
/// default.
/// </summary>
public enum ConnectionState
{
    Disconnected,
    Connecting,
    Connected,
    Disconnecting,
    InitializingApplication
}
