namespace Be.Windows.Forms
{
	/// <summary>
	/// Represents a portion of the byte data in a sorted binary stream data structure.
	/// </summary>
	abstract class DataBlock
	{
		/// <summary>
		/// The map that holds this block in its chain.
		/// </summary>
		internal DataMap _map;
		
        /// <summary>
        /// These are internal so the owning map can relink blocks. Null marks the last or first
        /// block in the chain.
        /// </summary>
        internal DataBlock _nextBlock;
		internal DataBlock _previousBlock;

        #region Properties

		/// <summary>
		/// Gets the map instance this block is part off.
		/// </summary>
		public DataMap Map
		{
			get { return _map; }
		}

		/// <summary>
		/// Gets the next block in the chain to the end.
		/// Can be null if the block is the last one.
		/// </summary>
		public DataBlock NextBlock
		{
			get { return _nextBlock; }
		}

		/// <summary>
		/// Gets the previous block in the chain to the beginning.
		/// Can be null if the block is the first one.
		/// </summary>
		public DataBlock PreviousBlock
		{
			get { return _previousBlock; }
		}
        
		#endregion

		/// <summary>
		/// Gets the length of this block.
		/// </summary>
		abstract public long Length
		{ get; }	

		/// <summary>
		/// Changes the length of the block by removing bytes from it.
		/// </summary>
		/// <param name="position">The position within the block data to start removing bytes.</param>
		/// <param name="count">The repeat count of bytes to remove.</param>
		abstract public void RemoveBytes(long position, long count);
	}
}
