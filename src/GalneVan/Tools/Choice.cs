/*
 * Reply choices for a prompt; NULL is zero, so an unset Choice reads as NULL.
 */
namespace GalneVan.Tools
{
	public enum Choice
	{
		NULL,
		YESNO,
		YES,
		NO,
		OK,
	}
}
