using System;
using System.Reflection;

namespace TORTEZA.SysDiskItems
{
	/// <summary>
	/// The FolderID class defines the attributes and methods for
	/// uniquely identifying a Folder or Directory.  DriveID defines the
	/// ID for the Logical Drive that the folder or directory resides on.
	/// p_FileIndexOrID specifies the Index number or the full path name
	/// of the directory on the target drive.
	/// </summary>
	[Serializable]
    public class FolderID : DriveID
	{
		#region Class Members

		/// <summary>
		/// Holds either an index number or a full path, whichever the file system uses to name the
		/// directory.
		/// </summary>
		public string m_FolderIndexOrID;
		public DriveID m_objParentID;	// Parent Folder (If any)

		#endregion

		/// <summary>
		/// The constructor for the FolderID class initializes internal 
		/// attributes to defaults.
		/// </summary>
		public FolderID() 
		{
			// The default constructor makes a new parent DriveID, so StringToID can fill that
			// parent in place.
			m_objParentID = new DriveID();
			m_FolderIndexOrID = string.Empty;
		}
		

		/// <summary>
		/// The constructor for the FolderID class allow the programmer to explicitly
		/// create a FolderID object with the supplied parent DriveID object and 
		/// folder index or path.
		/// </summary>
		public FolderID(DriveID p_objParentID , string p_FileIndexOrID)
		{
			// The given parent is stored as is, and a null value is accepted. As in SysFileID, the
			// reader and drive ids are copied from it.
			m_objParentID = p_objParentID;
			m_FolderIndexOrID = p_FileIndexOrID;
			if (null != p_objParentID)
			{
				m_ReaderID = p_objParentID.m_ReaderID;
				m_DriveIndexOrID = p_objParentID.m_DriveIndexOrID;
			}
		}

		/// <summary>
		/// The IDToString() member function allow the caller to retrieve a textual
		/// representation of this FolderID object.
		/// </summary>
		public string IDToString()
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();

			try 
			{
				// Retrieve Members from base class
				buffer.Append(base.IDToString());

				// Retrieve this classes members
				buffer.Append(m_FolderIndexOrID);
				// Every field ends with ';', giving text such as "<base fields>12;", which
				// StringToID splits apart.
				buffer.Append(";");

			} catch(Exception e){throw e;};

			return buffer.ToString();
		}

		/// <summary>
		/// The StringToID() parses the provided string p_strID and builds a new 
		/// FolderID object from its ';' separated tokens.
		/// </summary>
		public FolderID StringToID(string p_strID)
		{
			FolderID objTempDPtr = new FolderID();

			try 
			{
				/* Split the string by ; */
				string[] l_strArrTokens = p_strID.Split(";".ToCharArray());

				// Attempt to extract some of this pointers properties
				// via .NET Reflection.

				MemberInfo[] memInfo = objTempDPtr.GetType().GetMembers();			

				// Retrieve parent ID members
				DriveID l_objParentID = objTempDPtr.m_objParentID;
				int l_iCount = 0;

				// Too few tokens cause IndexOutOfRangeException, and a null p_strID causes
				// NullReferenceException.
				objTempDPtr.m_ReaderID = l_strArrTokens[l_iCount++];

				// InitObject moves l_iCount past the parent's tokens, so the folder token is read
				// from where the parent's tokens end.
				l_objParentID.InitObject(ref l_objParentID,
					l_strArrTokens, memInfo, ref l_iCount);

				objTempDPtr.m_FolderIndexOrID = l_strArrTokens[l_iCount++];

				// Set this general properties
				objTempDPtr.m_DriveIndexOrID = m_DriveIndexOrID = l_objParentID.m_DriveIndexOrID;
				objTempDPtr.m_HDIndexOrID = l_objParentID.m_HDIndexOrID;
				objTempDPtr.m_objDiskItemType = l_objParentID.m_objDiskItemType;
				objTempDPtr.m_objDriveType = l_objParentID.m_objDriveType;

			}catch(Exception e){throw e;};

			return objTempDPtr;
		}
	}
}
