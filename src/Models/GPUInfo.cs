namespace PersistentWindowsApp.Models
{
    /// <summary>
    /// One video controller as WMI lists it.
    /// </summary>
    public class GPUInfo
    {
        public string Name { get; set; }
        public string Vendor { get; set; }
        public bool IsEnabled { get; set; }
    }
}
