namespace PrinoVex.UIFramework
{
	/// <summary>
	/// Image position enum, contains nine different positions,
	/// this will be usefull in stretching image according to the size of the form
	/// </summary>
	public enum ImagePosition
	{
		/// <summary>
		/// Top left position
		/// </summary>
		TopLeft,

		/// <summary>
		/// Top center position
		/// </summary>
		TopCenter,

		/// <summary>
		/// Top right position
		/// </summary>
		TopRight,

		/// <summary>
		/// Center left position
		/// </summary>
		CenterLeft,

		/// <summary>
		/// Center right position
		/// </summary>
		CenterRight,

		/// <summary>
		/// Center middle position
		/// </summary>
		AbsoluteMiddle,

		/// <summary>
		/// Bottom left position
		/// </summary>
		BottomLeft,

		/// <summary>
		/// Bottom center position
		/// </summary>
		BottomCenter,

		/// <summary>
		/// Bottom right position
		/// </summary>
		BottomRight
	}
}
