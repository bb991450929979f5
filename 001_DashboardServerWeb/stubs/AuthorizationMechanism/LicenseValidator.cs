// Stand-in for the maker's licensing library AuthorizationMechanism (not available here).
// It always refuses: no licence file is ever accepted, whatever it holds.
using System.Security;

namespace AuthorizationMechanism
{
    /// <summary>What a validated licence file grants.</summary>
    public class LicenseInfo
    {
        public string Name { get; set; }
        public int SiteId { get; set; }
        public string SiteName { get; set; }
        public int ServersLimit { get; set; }
    }

    public static class LicenseValidator
    {
        public static LicenseInfo Validate(string licenseData)
        {
            throw new SecurityException("The licence was refused: the licensing library is not available on this machine.");
        }
    }
}
