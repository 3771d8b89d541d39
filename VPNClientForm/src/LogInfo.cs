namespace VPNClientForm
{
    /// <summary>
    /// One entry of the connection log.
    /// </summary>
    public class LogInfo
    {
        public string LogType { get; set; }
        public string ProfileServer { get; set; }
        public string LogTime { get; set; }
        public string Message { get; set; }
    }
}
