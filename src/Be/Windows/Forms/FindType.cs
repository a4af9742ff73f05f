namespace Be.Windows.Forms
{
	/// <summary>
	/// The content type enumerator.
	/// </summary>
	public enum FindType
	{
		/// <summary>
		/// Text content where the user can enter a text to find.
		/// </summary>
		Text = 0,
		/// <summary>
		/// Hex content where the user can enter a hex value to find.
		/// </summary>
		Hex = 1
	}
}
