namespace VPNClientForm
{
    /// <summary>
    /// The kinds of profile the app connects; its engine is the OpenVPN client library.
    /// </summary>
    public enum VPNType
    {
        OpenVPN
    }
}
