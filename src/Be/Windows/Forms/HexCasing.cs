namespace Be.Windows.Forms
{
	/// <summary>
	/// Casing used to display hex values.
	/// </summary>
	public enum HexCasing
	{
		/// <summary>
		/// Upper is 0, so a default HexCasing value is Upper.
		/// </summary>
		Upper = 0,
		Lower = 1
	}
}
