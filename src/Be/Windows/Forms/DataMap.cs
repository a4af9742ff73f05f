// Stand-in for the hex box's list of data blocks; the hex box control is not in the tree. DataBlock
// only refers to it, so it has no members. Nothing uses it.
namespace Be.Windows.Forms
{
	/// <summary>
	/// The chain of DataBlocks a byte provider keeps.
	/// </summary>
	internal class DataMap
	{
	}
}
