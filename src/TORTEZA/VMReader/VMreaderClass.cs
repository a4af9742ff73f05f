using System;
using System.Text;
using System.IO;
using System.Collections;
using TORTEZA.SysDiskItems;
using TORTEZA.VMwareCommon;

namespace TORTEZA.VMReader
{
    /// <summary>
    /// Carries what the factory learned from the descriptor to the reader it picks: the folder
    /// path, the raw extent lines, the sparse header and createType.
    /// </summary>
    [Serializable]
    class DiskInfoParams
    {
        internal string m_VMFolderPath;
        internal ArrayList m_arrExtentInfo;
        internal SparseExtentHeader m_SparseHeader;
        internal string createType;
        internal DiskInfoParams(string p_VMFolderPath)
        {
            m_VMFolderPath = p_VMFolderPath;
            m_arrExtentInfo = new ArrayList();
            m_SparseHeader = new SparseExtentHeader();
            createType = string.Empty;
        }
    }

    /// <summary>
    /// Picks a disk reader by the descriptor's createType, and returns null for types it does not
    /// handle.
    /// </summary>
    public class VMReaderFactory : TORTEZA.DiskReader.IDiskReaderFactory
    {

        /// <summary>
        /// Log file
        /// </summary>
        internal static Logger.ExceptionLogger m_objLogFile=new Logger.ExceptionLogger("");

        /// <summary>
        /// Creates an instance of type VMDrive first create mode.
        /// </summary>
        /// <param name="p_instanceParams">Information on how to create the object</param>
        /// <returns>VMDrive type object</returns>
        public override TORTEZA.DiskReader.IDiskReader CreateInstance(InstanceParams p_instanceParams)
        {
            
            TORTEZA.DiskReader.IDiskReader objDrive = null;
            try
            {
                // Nothing is built unless a location is given and the key passes
                // Message.CheckMessage.
                if ((null != p_instanceParams) && (!string.IsNullOrEmpty(p_instanceParams.m_DiskLocationOrInfo)) && TORTEZA.DiskReader.Message.CheckMessage(p_instanceParams.m_Key))
                {
                    DiskInfoParams infoParams = new DiskInfoParams(p_instanceParams.m_DiskLocationOrInfo);

                    SparseExtentHeader header = infoParams.m_SparseHeader;
                    // The header out value is not used afterwards; the parsed header also lives in
                    // infoParams.m_SparseHeader.
                    if (getVMDiskType(ref infoParams, out header))
                    {
                        // createType is matched exactly after quotes and spaces have been removed,
                        // so a differently cased value falls to default and null is returned.
                        switch (infoParams.createType)
                        {
                            case "twoGbMaxExtentFlat":
                                objDrive = new TwoGBMaxExtentFlat(infoParams);
                                break;
                            case "monolithicSparse":
                                objDrive = new MonolithicSparse(infoParams);
                                break;
                            case "monolithicFlat":
                                objDrive = new MonolithicFlat(infoParams);
                                break;
                            case "twoGbMaxExtentSparse":
                                objDrive = new TwoGBMaxExtentSparse(infoParams);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderFactory", "CreateInstance first", objException);
            }
            
            return objDrive;
            
        }

        /// <summary>
        /// Opens a file stream and provides a binary reader on the stream
        /// </summary>
        /// <param name="filePath">Path of the file to be opened</param>
        /// <param name="p_fileStream">out parameter stream of the given file</param>
        /// <param name="p_binReader">out parameter binaryReader of the given file</param>
        /// <returns>returns true if everthing is obtained without any errors</returns>
        private bool getStream(string filePath,out FileStream p_fileStream,out BinaryReader p_binReader)
        {
            bool bRet = false;
            p_fileStream = null;
            p_binReader = null;

            try
            {
                // FileShare.Read lets other readers open the disk, but not writers.
                p_fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                p_binReader = new BinaryReader(p_fileStream);                
                bRet = true;
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderFactory", "getStream", objException);
            }

            return bRet;
        }

        /// <summary>
        /// read the vmdk file and get the header provides the DiskInfoParams.
        /// As each call needs to create an object of the parameters, during the create the parameters should be provided
        /// </summary>
        /// <param name="p_infoParams">Information container of the disk and hence the vmware file system to be read</param>
        /// <param name="header">out SparseExtenHeader information about the created VMware file system</param>
        /// <returns>Returns true upon successfully reading the header</returns>
        private bool getVMDiskType(ref DiskInfoParams p_infoParams,out SparseExtentHeader header)
        {
            bool bRet = false;
            header = new SparseExtentHeader();
            
            try
            {
                // The path must be a folder, and the descriptor is found among its .vmdk files.
                DirectoryInfo VMFolder = new DirectoryInfo(p_infoParams.m_VMFolderPath);
                
                //Find the .vmdk files
                FileInfo[] vmdkFiles = VMFolder.GetFiles("*.vmdk");

                string []descFilelines = null;
                // With exactly one .vmdk file the descriptor is assumed to sit inside that file,
                // after a sparse header.
                if (null != vmdkFiles && vmdkFiles.Length == 1)
                {
                   
                    FileInfo VMFile = vmdkFiles[0];
                    FileStream VMStream = null;
                    BinaryReader VMReader = null;
                   
                    //Open a stream on this file
                    if (getStream(VMFile.FullName, out VMStream, out VMReader))
                    {
                      try
                      {

                        // header points at the same object as p_infoParams.m_SparseHeader, so the
                        // fields set below fill the container too.
                        header = p_infoParams.m_SparseHeader;
                        
                        header.magicNumber = VMReader.ReadUInt32();

                        // Reading the first four bytes as little-endian gives this value for a
                        // sparse extent; for any other file bRet stays false.
                        if (0x564d444b== header.magicNumber)
                        {
                            header.Version = VMReader.ReadUInt32();
                            header.flags = VMReader.ReadUInt32();
                            // 64-bit sector counts are cut down to 32 bits, which limits each
                            // value to 2^32 sectors (2 TiB).
                            header.capacity.Sectors = (uint)VMReader.ReadInt64();
                            header.grainSize.Sectors = (uint)VMReader.ReadUInt64();
                            header.descriptorOffset.Sectors = (uint)VMReader.ReadInt64();
                            header.descriptorSize.Sectors = (uint)VMReader.ReadInt64();
                            header.numGTEPerGT = VMReader.ReadUInt32();
                            header.rgdOffset.Sectors = (uint)VMReader.ReadInt64();
                            header.gdOffset.Sectors = (uint)VMReader.ReadInt64();
                            header.overHead.Sectors = (uint)VMReader.ReadInt64();
                            header.uncleanShutdown = VMReader.ReadByte();
                            // ReadChar uses the reader's default UTF-8 decoding, so these fields
                            // take one byte each only when the bytes are ASCII.
                            header.singleEndLineChar = VMReader.ReadChar();
                            header.nonEndLineChar = VMReader.ReadChar();
                            header.doubleEndLineChar1 = VMReader.ReadChar();
                            header.doubleEndLineChar2 = VMReader.ReadChar();
                            header.compressAlgorithm = VMReader.ReadUInt16();

                            //Get the Descriptor byte stream which is followed by a header
                            VMStream.Position = (long)header.descriptorOffset.SectToBytes;
                            // A descriptor size of 20 sectors gives 10240 bytes to read.
                            int iDescriptorSize = (int)header.descriptorSize.SectToBytes;
                            byte[] descStream = VMReader.ReadBytes(iDescriptorSize);

                            //Parse the descriptor file
                            string strDescriptorContent = Encoding.ASCII.GetString(descStream);
                            // Splitting on both CR and LF turns each CRLF into an extra empty
                            // line, and the parser ignores those.
                            descFilelines = strDescriptorContent.Split(Environment.NewLine.ToCharArray());
                            bRet = processDescLines(p_infoParams, descFilelines);

                        }
                      }
                      finally
                      {
                          VMReader.Close();
                      }
                    }
                }
                else
                {
                    long lsize = 0;
                    string strName = string.Empty;
                    // This branch also runs when no .vmdk file exists, and then indexing the empty
                    // array throws and the catch logs it.
                    lsize = vmdkFiles[0].Length;
                    strName = vmdkFiles[0].FullName;
                    // With several files, the smallest one is taken as the text descriptor, since
                    // extent files are much larger.
                    foreach (FileInfo vmdkFile in vmdkFiles)
                    {
                        if (lsize>vmdkFile.Length)
                        {
                            lsize = vmdkFile.Length;
                            strName = vmdkFile.FullName;
                        }
                    }
                    if (string.Empty!=strName)
                    {
                        descFilelines=File.ReadAllLines(strName);
                        bRet = processDescLines(p_infoParams, descFilelines);
                    }
                    else
                    {
                        m_objLogFile.LogError("VMReaderFactory", "getVMDiskType", "Descriptor file not found.");
                    }
                    
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderFactory", "getVMDiskType", objException);
            }

            return bRet;
        }

        /// <summary>
        /// Parses the descriptor file
        /// </summary>
        /// <param name="p_infoParams">Information on the disk and hence VMware container is stored in this class</param>
        /// <param name="descFilelines">the string array represents the lines in the descriptor file</param>
        /// <returns>return true if the descriptor file is parsed successfully</returns>
        private bool processDescLines(DiskInfoParams p_infoParams,string[] descFilelines)
        {
            bool bRet=false;
            bool bExtPart=false;

            try
            {
                for (int i = 0; i < descFilelines.Length; i++)
                {
                    string descStrLine = descFilelines[i];

                    //Read createType
                    if (descStrLine.StartsWith("createType"))
                    {
                        // A createType line alone is what marks the parse as successful; finding
                        // no extents does not make it fail.
                        bRet = true;
                        string[] createType=descStrLine.Split("=".ToCharArray());
                        // Splits on '=' and keeps the right side with quotes and spaces removed,
                        // so createType="monolithicSparse" yields monolithicSparse.
                        p_infoParams.createType = createType[1].Replace("\"", "");
                        p_infoParams.createType = p_infoParams.createType.Replace(" ", "");
                    }

                    // Lines after this marker are taken as extent lines until the database marker
                    // is reached.
                    if (descStrLine.StartsWith("# Extent description"))
                    {
                        bExtPart = true;
                        continue;
                    }
                    else if (descStrLine.StartsWith("# The Disk Data Base"))
                    {
                        // Parsing stops at the disk database section, so lines after it are never
                        // read.
                        break;
                    }
                    else if (bExtPart)
                    {
                        p_infoParams.m_arrExtentInfo.Add(descStrLine);
                    }

                   
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderFactory","processDescLines",objException);
            }
            
            return bRet;
        }

        /// <summary>
        /// Creates an instance (first create)used when the desrializing is performed
        /// </summary>
        /// <param name="p_deserializeParams">Information on how to create the VMwareFile system container</param>
        /// <returns>IDisk reader type</returns>
        public override TORTEZA.DiskReader.IDiskReader CreateInstance(DeserializeParams p_deserializeParams)
        {
            TORTEZA.DiskReader.IDiskReader objDrive = null;
            try
            {
                // Only the reader type is chosen here, and its state is restored from the
                // serialized data by DeSerialize.
                switch (p_deserializeParams.m_DiskType)
                {
                    case "twoGbMaxExtentFlat":
                        objDrive = new TwoGBMaxExtentFlat();
                        break;
                    case "monolithicSparse":
                        objDrive = new MonolithicSparse();
                        break;
                    case "monolithicFlat":
                        objDrive = new MonolithicFlat();
                        break;
                    case "twoGbMaxExtentSparse":
                        objDrive = new TwoGBMaxExtentSparse();
                        break;
                    default:
                        break;
                }

                // A reader whose saved state could not be restored is not handed out.
                if (null != objDrive && !objDrive.DeSerialize(p_deserializeParams))
                {
                    objDrive = null;
                }
            }
            catch (Exception objException)
            {
                m_objLogFile.LogError("VMReaderFactory", "CreateInstance with Deserialize", objException);
                objDrive = null;
            }
            
            return objDrive;
        }
    }
}
