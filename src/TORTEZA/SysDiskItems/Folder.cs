using System;
using System.Collections;

namespace TORTEZA.SysDiskItems
{	
	/// <summary>
	/// The Folder class implements a standard DOS or UNIX directory. 
	/// The Folder class implements the abstract class GenericDiskItem.
	/// </summary>
	/// 
	[Serializable]
	public class Folder : GenericDiskItem
	{
		#region Class Data

		/// <summary>
		/// Shares one object with the inherited m_objGenericID, in the same way as SysFile.
		/// </summary>
		public FolderID m_objFolderID;
		/// <summary>
		/// These lists are not created in the constructor, so they are null until a caller assigns
		/// them.
		/// </summary>
		public ArrayList m_arrFiles;
		public ArrayList m_arrSubFolders;

		#endregion
	
		/**********************************************************************/
		/// <summary>
		/// The FolderName property allows the setting/getting of the
		/// name of the folder.
		/// </summary>
		public string FolderName {
			get { return m_Name; }
			set { m_Name = value; }
		}
	
		/**********************************************************************/
		/// <summary>
		/// The FolderNameLong property allows the setting/getting of the Long
		/// name of the folder.
		/// </summary>
		public string FolderNameLong {
			get { return m_LongName; }		
			set { m_LongName = value; }
		}
	
		/**********************************************************************/
		/// <summary>
		/// The Extension property allows the setting/getting of the extension
		/// of this Folder.
		/// </summary>
		public string Extension {
			get { return m_Extension; }
			set { m_Extension = value; }
		}
		
		/**********************************************************************/
		/// <summary>
		/// The Location property allows the setting/getting of the Drive and 
		/// Directory that the folder is located on.  Example: "\winnt\recent. 
		/// </summary>
		public string Location {
			get { return m_Location; }
			set { m_Location = value; }
		}	

		/**********************************************************************/
		/// <summary>
		/// The FullPath property allows the setting/getting of the Full Path 
		/// Name of the Folder.  Example: \Winodws\system32\dll32
		/// </summary>
		public string FullPath {
			get { return m_FullPath; }
			set { m_FullPath = value; }
		}	
	
		/**********************************************************************/
		/// <summary>
		/// The Size property allows the getting of the size of this
		///	Folder in Bytes.  
		/// This property is Read-Only.
		/// </summary>
		public long Size {
			// Read-only from outside; it changes only through Clone or direct writes to the base
			// field.
			get { return m_lSize; } 
		}	
	
		/**********************************************************************/
		/// <summary>
		/// The SizeOnDisk property allows the getting of the 
		/// size that the folder occupies on disk in bytes.
		/// This property is Read-Only.
		/// </summary>
		public long SizeOnDisk {
			get { return m_lSizeOnDisk; }
		}	
	
		/**********************************************************************/
		/// <summary>
		/// The Created property allows the setting/getting of this
		/// Folder's creation time.
		/// </summary>
		public DateTime Created {
			get { return m_created; }
			set { m_created = value; }
		}	

		/**********************************************************************/
		/// <summary>
		/// The Modified property allows the setting/getting of this 
		/// Folder's last modified time. 
		/// </summary>
		public DateTime Modified {
			get { return m_modified; }
			set { m_modified = value; }
		}	

		/**********************************************************************/
		/// <summary>
		/// The LastAccess property allows the setting/getting of this 
		/// Folder's last access time. 
		/// </summary>
		public DateTime LastAccess {
			get { return m_lastaccessed; }
			set { m_lastaccessed = value; }
		}	

		/**********************************************************************/
		/// <summary>
		/// Default constructor initializes inherited members with 
		/// appropriated default values.
		/// </summary>
		public Folder() 
		{ 
			// As in SysFile, a single FolderID object is reached through both this field and the
			// base ID reference.
			m_objFolderID = new FolderID();
			m_objGenericID = m_objFolderID;
			
			m_Name = string.Empty;
			m_LongName = string.Empty;
			m_Extension = string.Empty;

			m_arrFileAttributes = new ArrayList();
			m_created = DateTime.MinValue;
			m_modified = DateTime.MinValue;
			m_lastaccessed = DateTime.MinValue;
			m_dwAttributes = 0;

		}

		/**********************************************************************/
		/// <summary>
		/// This member function copies the values from source into
		/// this Folder.  The Folder ID is unchanged.
		/// </summary>
		public override bool Clone(Object source)
		{
			try { 
				if (source == null)
					return false;
			
				// A source that is not a Folder throws InvalidCastException, which is rethrown.
				Folder folder = (Folder)source;
			
				// The folder ID, FullPath, Location and the file and subfolder lists are not
				// copied.
				FolderName = folder.FolderName;
				FolderNameLong = folder.FolderNameLong; 
				Extension = folder.Extension;
				// Writes the base fields directly because Size and SizeOnDisk have no setters.
				m_lSize = folder.Size;
				m_lSizeOnDisk = folder.SizeOnDisk;
				Created = folder.Created;
				Modified = folder.Modified;
				LastAccess = folder.LastAccess;

			}
			catch (Exception e) { throw e;}

			return true;
		}	
	}
}
