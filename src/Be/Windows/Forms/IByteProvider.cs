using System;

namespace Be.Windows.Forms
{
	public interface IByteProvider
	{
		byte ReadByte(long index);
		void WriteByte(long index, byte value);
		void InsertBytes(long index, byte[] bs);
		void DeleteBytes(long index, long length);
		/// <summary>
		/// Gets the length in bytes of the byte provider.
		/// </summary>
		long Length { get; }
		/// <summary>
		/// Is raised when the length of the byte provider has changed.
		/// </summary>
		event EventHandler LengthChanged;
		/// <summary>
		/// HasChanges reports pending edits; ApplyChanges submits them, after which Changed is
		/// raised.
		/// </summary>
		bool HasChanges();
		void ApplyChanges();
		/// <summary>
		/// Is raised after changes are submitted.
		/// </summary>
		event EventHandler Changed;

		/// <summary>
		/// Each reports whether the matching edit method is supported by this provider.
		/// </summary>
		bool SupportsWriteByte();
		bool SupportsInsertBytes();
		bool SupportsDeleteBytes();
	}
}
