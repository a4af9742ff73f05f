/*
 * Maps one byte to a char, and one char back to a byte.
 */
namespace Be.Windows.Forms
{
	public interface IByteCharConverter
	{
		char ToChar(byte b);
		byte ToByte(char c);
	}
}
