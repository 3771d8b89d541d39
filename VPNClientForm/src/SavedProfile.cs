namespace VPNClientForm
{
    /// <summary>
    /// The fields of a profile that are kept in the profile file.
    /// </summary>
    public class SavedProfile
    {
        public string ProfileIndex { get; set; }
        public string ProfileName { get; set; }
        public string VPNServer { get; set; }
        public string ProfilePath { get; set; }
        public string md5String { get; set; }
        public bool IsSaved { get; set; }
        public string UserName { get; set; }
    }
}
