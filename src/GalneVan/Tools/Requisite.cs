namespace GalneVan.Tools
{
	/// <summary>
	/// Pre application requisites structure, containing all the necessory requisites
	/// </summary>
	public struct Requisite
	{
		/// <summary>
		/// Company Name
		/// </summary>
		public string CompanyName;
		/// <summary>
		/// Product Name
		/// </summary>
		public string ProductName;
		/// <summary>
		/// Lotus notes is installed 
		/// </summary>
		public bool LotusNotes;
		/// <summary>
		/// Microosft outlook is installed
		/// </summary>
		public bool Outlook;
		/// <summary>
		/// Redemption it installed
		/// </summary>
		public bool Redemption;
		/// <summary>
		/// Novell client
		/// </summary>
		public bool Novell;
		/// <summary>
		/// NLS is installed
		/// </summary>
		public bool NLSXBE;
		/// <summary>
		/// Outlook is configured
		/// </summary>
		public bool OutlookConfigured;
		/// <summary>
		/// File system is accessible
		/// </summary>
		public bool AccessToFileSystem;
		/// <summary>
		/// .Nets framework installed
		/// </summary>
		public bool FrameWork35;
		/// <summary>
		/// Requisite is a struct, so every flag starts false and both strings start null until set.
		/// A copy changes independently of its source.
		/// </summary>
		public bool Office;
		public bool OfficeUpgrade;
	}
}
