using System;
using System.Data.Common;

namespace TORTEZA.SysDiskItems
{
	/// <summary>
	/// The Drive class encapsulates all the functionality of 
	/// representing a physical or logical media device.  Drive class is the
	/// base class for DiskDrive, and LogicalDrive classes.
	/// </summary>
	///
	/// The Drive class models a physical or logical media device.  Example
	/// C: (Logical Drive), \\.\Physicaldrive0 (Physical Drive).
	/// 
	[Serializable]
	public abstract class Drive
	{
		/* Data Members */

		public DriveID m_objDriveID;
		/// <summary>
		/// Disk name, disk number, layout, type and the space values are not set by the constructor
		/// and keep their field defaults.
		/// </summary>
		private string m_diskName;
		private string m_diskNo;
		private string m_DriveName; 
		private string m_DriveLetter; 
		private string m_Layout;
		private string m_Type;
		private long m_lUsedSpace;
		private long m_lFreeSpace; 
		private long m_lCapacity;
		/// <summary>
		/// The constructor defaults this to NTFS until a derived drive assigns the detected type.
		/// </summary>
		private PartType m_FileSystem;

		/* Member Functions */
		
		/// <summary>
		/// The GetFile member function queries the drive represented by 
		/// this Drive object for a file specified in p_objFileID.  SysFile
		/// is a filesystem specific object created and returned from the 
		/// appropriate file system object.
		/// </summary>
		abstract public SysFile GetFile(SysFileID p_objFileID);

		/// <summary>
		/// The GetFile member function queries the drive represented by 
		/// this Drive object for a file specified in p_objFileID.  SysFile
		/// is a filesystem specific object created and returned from the 
		/// appropriate file system object.  p_objGetParams specify the behavior
		/// and level of detail the target filesystem returns.
		/// </summary>
		abstract public SysFile GetFile(SysFileID p_objFileID,
										object p_objGetParams);

		/// <summary>
		/// The GetFolder member function returns the folder specified in
		/// p_objFolderID from the drive represented by this object.
		/// </summary>
		abstract public Folder GetFolder(FolderID p_objFolderID);

		/// <summary>
		/// The GetFolder member function returns the folder specified in
		/// p_objFolderID from the drive represented by this object.
		/// p_objGetParams specify the behavior and level of detail the target
		/// filesystem returns.
		/// </summary>
		abstract public Folder GetFolder(FolderID p_objFolderID,
										 object p_objGetParams);

		/// <summary>
		/// Lower-case name kept as it is; it wraps the public field m_objDriveID, so either one may
		/// be used.
		/// </summary>
		public DriveID driveID {
			get { return m_objDriveID; }
			set { m_objDriveID = value; }
		}

		public string DiskName {
			get { return m_diskName; }
			set { m_diskName = value; }
		}

		public string DiskNo {
			get { return m_diskNo; }
			set { m_diskNo = value; }
		}

		public string DriveName {
			get { return m_DriveName; }
			set { m_DriveName = value; }
		}

		public string DriveLetter {
			get { return m_DriveLetter; }
			set { m_DriveLetter = value; }
		}
		/// <summary>
		/// These space values are stored as given; nothing here makes UsedSpace plus FreeSpace
		/// equal Capacity.
		/// </summary>
		public long UsedSpace {
			get { return m_lUsedSpace; }
			set { m_lUsedSpace = value; }
		}

		public long FreeSpace {
			get { return m_lFreeSpace; }
			set { m_lFreeSpace = value; }
		}

		public long Capacity {
			get { return m_lCapacity; }
			set { m_lCapacity = value; }
		}

		public PartType FileSystem {
			get { return m_FileSystem; }
			set { m_FileSystem = value; }
		}
	
		/**********************************************************************/
		/**********************************************************************/
		/// <summary>
		/// The Drive construct initializes all data members to defaults.
		/// </summary>
		protected Drive()
		{
			// Names start empty so that string work on a new drive does not meet null.
			m_DriveName = string.Empty;
			m_DriveLetter = string.Empty;
			m_Layout = string.Empty;
			m_Type = string.Empty;
			m_FileSystem = PartType.NTFS;
		}
	}
}
