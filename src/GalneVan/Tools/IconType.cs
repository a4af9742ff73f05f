/*
 * Icon kinds for a message; ERROR is zero, so it is the default value.
 */
namespace GalneVan.Tools
{
	public enum IconType
	{
		ERROR,
		WARNING,
		INFORMATION,
		QUESTION,
	}
}
