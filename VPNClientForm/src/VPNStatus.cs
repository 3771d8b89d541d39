namespace VPNClientForm
{
    /// <summary>
    /// Where a profile's connection stands, as the helper's messages move it.
    /// </summary>
    public enum VPNStatus
    {
        Pending,
        Connecting,
        AquiredIP,
        Connected,
        AttemptFailed,
        TimeOut,
        TUNError,
        Other
    }
}
