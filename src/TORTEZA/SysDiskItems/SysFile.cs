using System;
using System.Collections;

namespace TORTEZA.SysDiskItems
{
	/// <summary>
	/// SysFile implements the Abstract Class GenericDiskItem. SysFile
	/// is the Base Class for all Files that are recreated from a Arbitrary
	/// Data Block.  Derived File Classes should inherit this class to
	/// facilitate correct integration into File database. 
	/// </summary>
	[Serializable]  
	public abstract class SysFile : GenericDiskItem
	{
		/// <summary>
		/// Both this field and the inherited m_objGenericID point at one SysFileID object, so
		/// replacing one without the other leaves the file with two different identities.
		/// </summary>
		public SysFileID m_objFileID;

		/// <summary>
		/// Implemented by each file system; returns up to Size bytes read from Offset within the
		/// recovered file data.
		/// </summary>
		public abstract byte[] Read(long Offset, int Size);

		/**********************************************************************/
		/// <summary>
		/// The FileName property allows the setting/getting of the physical
		/// file name of the file.  Example: C:\foo.bar
		/// </summary>
		public string FileName {
			// FileName and FileNameLong share their storage with GenericDiskItem, so a Folder and
			// a SysFile keep names in the same members.
			get { return m_Name; }
			set { m_Name = value; }
		}
	
		/**********************************************************************/
		/// <summary>
		/// The FileNameLong property allows the setting/getting of the Long File
		/// name of the Long File.  Example: C:\Folder\MyLongFileName.TXT
		/// </summary>
		public string FileNameLong {
			get { return m_LongName; }			
			set { m_LongName = value; }
		}
	
		/**********************************************************************/
		/// <summary>
		/// The Extension property allows the setting/getting of the extension
		/// of this SysFile.  Example: "Jpeg", "Jpg", "Txt", "RTF".
		/// </summary>
		public string Extension {
			get { return m_Extension; }
			set { m_Extension = value; }
		}		

		/**********************************************************************/
		/// <summary>
		/// The FullPath property allows the setting/getting of the Full Path 
		/// Name of the File.  Example: \Winodws\system32\dll32\comdlg32.dll
		/// </summary>
		public string FullPath {
			// The constructor never sets this, so it keeps the field's default until a caller
			// assigns it; Clone does not copy it either.
			get { return m_FullPath; }
			set { m_FullPath = value; }
		}
	
		/**********************************************************************/
		/// <summary>
		/// The Location property allows the setting/getting of the Drive and 
		/// Directory that the file is located on.  Example: "\winnt\recent. 
		/// </summary>
		public string Location {
			// Like FullPath, Location is left out of both the constructor defaults and Clone.
			get { return m_Location; }			
			set { m_Location = value; }
		}	
	
		/**********************************************************************/
		/// <summary>
		/// The Size property allows the setting/getting of the size of this
		///	SysFile in Bytes.  
		/// </summary>
		public long Size {
			get { return m_lSize; } 
			set { m_lSize = value; }
		}	
	
		/**********************************************************************/
		/// <summary>
		/// The SizeOnDisk property allows the setting/getting of the 
		/// size that the file occupies on disk in bytes.
		/// </summary>
		public long SizeOnDisk {
			// Kept apart from Size because the space taken on disk can differ from the byte length
			// of the file.
			get { return m_lSizeOnDisk; }
			set { m_lSizeOnDisk = value; }
		}	
	
		/**********************************************************************/
		/// <summary>
		/// The Created property allows the setting/getting of this
		/// SysFile's creation time.
		/// </summary>
		public DateTime Created {
			get { return m_created; }
			set { m_created = value; }
		}	

		/**********************************************************************/
		/// <summary>
		/// The Modified property allows the setting/getting of this 
		/// SysFile's last modified time. 
		/// </summary>
		public DateTime Modified {
			get { return m_modified; }
			set { m_modified = value; }
		}	

		/**********************************************************************/
		/// <summary>
		/// The LastAccess property allows the setting/getting of this 
		/// SysFile's last access time. 
		/// </summary>
		public DateTime LastAccess {
			get { return m_lastaccessed; }
			set { m_lastaccessed = value; }
		}	

		/**********************************************************************/
		/// <summary>
		/// This constructor initializes member varaibles inherited from 
		/// GenericDiskItem to appropriate default values.		
		/// </summary>
		public SysFile()
		{ 
			// The ID is created first and then shared through the base class reference, so code
			// that only knows GenericDiskItem reaches the same ID.
			m_objFileID = new SysFileID();
			m_objGenericID = m_objFileID;
			
			m_Name = string.Empty;
			m_LongName = string.Empty;
			m_Extension = string.Empty;

			m_arrFileAttributes = new ArrayList();
			// DateTime.MinValue stands for an unknown time; callers should check for it before
			// showing or comparing timestamps.
			m_created = DateTime.MinValue;
			m_modified = DateTime.MinValue;
			m_lastaccessed = DateTime.MinValue;
			// Attributes start cleared, with an empty attribute list rather than null.
			m_dwAttributes = 0;
		}
	
		/// <summary>
		/// This member function copies the values from source into
		/// this SysFile.  The File ID is unchanged.
		/// </summary>
		public override bool Clone(Object source)
		{
			try 
			{
				// A null source yields false and leaves this object unchanged.
				if (source == null)
					return false;

				// A source that is not a SysFile throws InvalidCastException, which is rethrown to
				// the caller.
				SysFile sysFile = (SysFile)source;

				// Only names, extension, sizes and timestamps are copied; the ID, FullPath,
				// Location and attributes keep their current values.
				FileName = sysFile.FileName;
				FileNameLong = sysFile.FileNameLong;
				Extension = sysFile.Extension;
				Size = sysFile.Size;
				SizeOnDisk = sysFile.SizeOnDisk;
				Created = sysFile.Created;
				Modified = sysFile.Modified;
				LastAccess = sysFile.LastAccess;

			}
			catch (Exception e)	{ throw e; }

			return true;
		}
	}

	[Serializable]
	public class Constants
	{
		public Constants() 
		{		
		}
	}
}
