/*
 * Holds the texts SysUtil.ShowAboutUs joins into its about box: product name, version, web site,
 * year and company.
 */
namespace GalneVan.Tools
{
    /// <summary>
    /// What SysUtil.ShowAboutUs shows.
    /// </summary>
    public class AboutUsParams
    {
        public string CompanyName { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public string ProductWebSite { get; set; }
        public string Year { get; set; }
    }
}
