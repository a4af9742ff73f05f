/*
 * Identifies drives and files on a disk by writing their ID fields as one semicolon-separated
 * string and parsing it back. It also declares the fields shared by disk items. DriveID writes
 * reader, item type, disk, drive and partition type. SysFileID writes that drive part and then its
 * file field, and parses the drive part through DriveID.InitObject into its parent ID.
 */
using System;
using System.Collections;
using System.Text;
using System.Reflection;


namespace TORTEZA.SysDiskItems
{
    [Serializable]
    public abstract class GenericID 
    {
       
        /// <summary>
        /// Every component, the last one included, is followed by this separator, so splitting a
        /// written ID leaves an empty string at the end.
        /// </summary>
        public const string SEP = ";";
        public string m_ReaderID;
        public string m_HDIndexOrID;
        public DiskItemType m_objDiskItemType;
    }
    [Serializable]
    public class  DriveID:GenericID
    {
        public string m_DriveIndexOrID;
        public PartType m_objDriveType; 

        /// <summary>
        /// SysFileID constructors run this first, so these defaults are also its starting values.
        /// </summary>
        public DriveID()
        {
            m_ReaderID = String.Empty;
            m_objDiskItemType = DiskItemType.Drive;
            m_HDIndexOrID = String.Empty;
            m_DriveIndexOrID = String.Empty;
            m_objDriveType = PartType.NTFS;
        }
        public DriveID(string p_objReaderID,
                        string p_HDIndexOrID,
                        string p_DriveIndexOrID,
                        PartType p_objDriveType)
        {
            m_ReaderID = p_objReaderID;
            m_objDiskItemType = DiskItemType.Drive;
            m_HDIndexOrID = p_HDIndexOrID;
            m_DriveIndexOrID = p_DriveIndexOrID;
            m_objDriveType = p_objDriveType;
        }
        /// <summary>
        /// Enums are written as integers. Example: reader "R", disk "0", drive "2" give
        /// "R;t;0;2;p;", where t and p are the numeric item and partition types.
        /// </summary>
        public string IDToString()
        {
            StringBuilder objIdBuilder = new StringBuilder();
            try
            {
                objIdBuilder.Append(m_ReaderID);
                objIdBuilder.Append(SEP);
                objIdBuilder.Append((int)m_objDiskItemType);
                objIdBuilder.Append(SEP);
                objIdBuilder.Append(m_HDIndexOrID);
                objIdBuilder.Append(SEP);
                objIdBuilder.Append(m_DriveIndexOrID);
                objIdBuilder.Append(SEP);
                objIdBuilder.Append((int)m_objDriveType);
                objIdBuilder.Append(SEP);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objIdBuilder.ToString();
        }
        /// <summary>
        /// Builds a new object and leaves this instance unchanged. Fewer than five components
        /// throws IndexOutOfRangeException, and a non-numeric type field makes Convert.ToInt32
        /// throw FormatException.
        /// </summary>
        public DriveID StringToID(string p_strID)
        {
            DriveID objDriveID = new DriveID();
            try
            {
                string[] strArrIDComponents = p_strID.Split(SEP.ToCharArray());
                MemberInfo[] arrMembers = objDriveID.GetType().GetMembers();
                int i = 0;
                objDriveID.m_ReaderID = strArrIDComponents[i++];
                this.InitObject(ref objDriveID, strArrIDComponents, arrMembers, ref i);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objDriveID;
        }
        /// <summary>
        /// Reads four components in a fixed order starting at index and advances index past them,
        /// so the caller continues from the returned position. If either array is null, nothing is
        /// assigned and index stays put.
        /// </summary>
        public void InitObject(ref DriveID objDriveId,
                                string[] IdComponents,
                                MemberInfo[] members,
                                ref int index)
        {
            if (IdComponents != null && members != null)
            {
                objDriveId.m_objDiskItemType = ((DiskItemType)Convert.ToInt32(IdComponents[index++]));
                objDriveId.m_HDIndexOrID = IdComponents[index++];
                objDriveId.m_DriveIndexOrID = IdComponents[index++];
                objDriveId.m_objDriveType = ((PartType)Convert.ToInt32(IdComponents[index++]));
            }
        }
    }

    
    [Serializable]
    public class SysFileID: DriveID
    {
        public string m_FileIndexOrID;
        public DriveID m_objParentID;

        public SysFileID()
        {
            m_objParentID = new DriveID();
            m_FileIndexOrID = string.Empty;
        }
        /// <summary>
        /// Only the reader and drive index come from the parent. Disk index, item type and
        /// partition type keep the DriveID() defaults, and the parent is stored by reference.
        /// </summary>
        public SysFileID(DriveID p_objParentID, string p_FileIndexOrID)
        {
            m_DriveIndexOrID = p_objParentID.m_DriveIndexOrID;
            m_ReaderID = p_objParentID.m_ReaderID;
            m_objParentID = p_objParentID;
            m_FileIndexOrID = p_FileIndexOrID;
        }
        /// <summary>
        /// Hides DriveID.IDToString rather than overriding it, so a SysFileID held in a DriveID
        /// variable writes only the drive part. Example: "R;t;0;2;p;" plus file "F7" gives
        /// "R;t;0;2;p;F7;".
        /// </summary>
        public string IDToString()
        {
            StringBuilder objIdBuilder = new StringBuilder();
            try
            {
                objIdBuilder.Append(base.IDToString());
                objIdBuilder.Append(m_FileIndexOrID);
                objIdBuilder.Append(SEP);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objIdBuilder.ToString();
        }
        /// <summary>
        /// The drive fields are parsed into m_objParentID and copied into the returned ID's own
        /// inherited fields, so it writes the same string again.
        /// </summary>
        public SysFileID StringToID(string p_strID)
        {
            SysFileID objSysFileID = new SysFileID();
            try
            {
                string[] strArrIDComponents = p_strID.Split(SEP.ToCharArray());
                MemberInfo[] arrMembers = objSysFileID.GetType().GetMembers();
                DriveID objDriveID = objSysFileID.m_objParentID;
                int i = 0;
                // Component 0 is the reader, components 1 to 4 go to the parent through
                // InitObject, and component 5 is the file field, so at least six components are
                // needed.
                objSysFileID.m_ReaderID = strArrIDComponents[i++];
                objDriveID.InitObject(ref objDriveID, strArrIDComponents, arrMembers, ref i);
                objSysFileID.m_FileIndexOrID = strArrIDComponents[i++];
                objSysFileID.m_DriveIndexOrID = m_DriveIndexOrID = objDriveID.m_DriveIndexOrID;
                objSysFileID.m_HDIndexOrID = objDriveID.m_HDIndexOrID;
                objSysFileID.m_objDiskItemType = objDriveID.m_objDiskItemType;
                objSysFileID.m_objDriveType = objDriveID.m_objDriveType;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objSysFileID;
        }
    }

    
    [Serializable]
    public abstract class GenericDiskItem:IDisposable
    {
        public bool m_bIsFolder;
        public bool m_bIsDeleted;

        public DiskItemType m_objDiskItemType;
        public GenericID m_objGenericID;

        public string m_Name;
        public string m_LongName;
        public string m_Extension;
        public string m_Location;
        public string m_FullPath;

        public ArrayList m_arrFileAttributes;
        public Int64 m_lSizeOnDisk;
        public Int64 m_lSize;
        public DateTime m_created;
        public DateTime m_modified;
        public DateTime m_lastaccessed;
        /// <summary>
        /// The helpers below test this mask with the Windows file attribute values for read-only,
        /// hidden and compressed.
        /// </summary>
        public UInt32 m_dwAttributes;

        // Constructor
        protected GenericDiskItem()
        {
            // MinValue stands for a date that was never filled in.
            m_created = DateTime.MinValue;
            m_modified = DateTime.MinValue;
            m_lastaccessed = DateTime.MinValue;
        }
        // Method to check any attribute

        public bool CheckAttribute(UInt32 AttributeToCheck)
        {
            // True only when every bit of the mask is set, so a mask of zero always passes.
            // Example: attributes 0x0803 pass 0x0002, 0x0001 and 0x0800.
            if ((AttributeToCheck & m_dwAttributes) == AttributeToCheck)
                return true;
            return false;
        }
        public bool isHidden() // attrHidden
        {
            if (CheckAttribute(0x0002))
                return true;
            return false;
        }
        public bool isReadOnly() // attrReadOnly
        {
            if (CheckAttribute(0x0001))
                return true;
            return false;
        }
        public bool isCompressed() // attrCompressed
        {
            if (CheckAttribute(0x00000800))
                return true;
            return false;
        }
        /// <summary>
        /// Releases nothing; it only stops finalization for this object.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        

        public abstract bool Clone(object  source);
    }
}
