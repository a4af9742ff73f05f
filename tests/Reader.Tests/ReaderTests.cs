/*
 * Tests the virtual disk reader end to end against fixture disks in four VMDK layouts. Each kind's
 * gzip fixtures are unpacked once. The factory's non-public getVMDiskType then fills a
 * DiskInfoParams, and the test builds the reader class that matches the parsed createType. A scan
 * raises drive, folder and percentage events, and listing a folder raises one file event per item.
 * The tests gather these through handlers they subscribe before each call. Ids are passed to the
 * reader only after a round trip through their string form, which is how the program hands them
 * over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using TORTEZA.DiskReader;
using TORTEZA.SysDiskItems;
using TORTEZA.VMReader;
using TORTEZA.VMwareCommon;
using Xunit;

// The fixtures (Fixtures/make-fixtures.sh) hold one disk with two NTFS partitions (C: at LBA
// 2048, D: at LBA 8255, off the grain boundary) with the same tree. The tests start behind the
// licence check: they parse the descriptor with the factory's own code and build the reader.
public class ReaderTests
{
    /// <summary>
    /// The four createType values the descriptor can name. Each theory runs once per kind, and
    /// Open's switch maps each one to its reader class.
    /// </summary>
    public static readonly TheoryData<string> Kinds = new TheoryData<string> { "monolithicFlat", "monolithicSparse", "twoGbMaxExtentFlat", "twoGbMaxExtentSparse" };

    /// <summary>
    /// Maps each kind to its unpacked folder, so a kind is decompressed only once per test run. It
    /// is static, so every test shares it.
    /// </summary>
    static readonly Dictionary<string, string> Unpacked = new Dictionary<string, string>();

    static string Unpack(string kind)
    {
        string dir;
        if (Unpacked.TryGetValue(kind, out dir))
            return dir;
        // The cache entry is stored before the files are written, so a second call for the same
        // kind returns at once.
        Unpacked[kind] = dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "unpacked", kind);
        Directory.CreateDirectory(dir);
        foreach (string gz in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fixtures", kind), "*.gz"))
            using (var input = new GZipStream(File.OpenRead(gz), CompressionMode.Decompress))
            using (var output = File.Create(Path.Combine(dir, Path.GetFileNameWithoutExtension(gz))))
                input.CopyTo(output);
        return dir;
    }

    /// <summary>
    /// Builds a reader as the factory would once the key has passed. The descriptor is read through
    /// the factory's own non-public method, which must return true, and the createType it sets
    /// picks the class. Any unmatched type falls to the two-gigabyte sparse reader.
    /// </summary>
    static VMReaderManager Open(string kind)
    {
        var info = new DiskInfoParams(Unpack(kind));
        object[] args = { info, null };
        // The arguments sit in an array so that reflection can invoke the method with its two
        // parameters.
        Assert.True((bool)typeof(VMReaderFactory).GetMethod("getVMDiskType", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new VMReaderFactory(), args));
        switch (info.createType)
        {
            case "monolithicFlat": return new MonolithicFlat(info);
            case "monolithicSparse": return new MonolithicSparse(info);
            case "twoGbMaxExtentFlat": return new TwoGBMaxExtentFlat(info);
            default: return new TwoGBMaxExtentSparse(info);
        }
    }

    /// <summary>
    /// Opens and scans a disk, collecting every folder event into the caller's list. The handler is
    /// added before ScanDisk, so no folder is missed, and it stays subscribed on the returned
    /// reader.
    /// </summary>
    static VMReaderManager Scan(string kind, List<Folder> folders, RecoveryMode mode = RecoveryMode.Deleted)
    {
        VMReaderManager reader = Open(kind);
        reader.eFolderFound += folders.Add;
        // The default mode is Deleted, so deleted folders such as OldDir are reported unless a
        // test asks for Normal.
        Assert.True(reader.ScanDisk(new ScanParams { m_DiskIndexOrPath = "vm", m_RecoveryMode = mode }));
        return reader;
    }

    /// <summary>
    /// Lists one folder and returns its files. The handler is removed afterwards, so later listings
    /// on the same reader don't add to this list. The reader's returned count must equal the number
    /// of file events.
    /// </summary>
    static List<SysFile> List(IDiskReader reader, Folder folder)
    {
        var files = new List<SysFile>();
        reader.eFileFound += files.Add;
        // The tree node tag is the id string; the program parses it back before listing.
        uint count = reader.GetFolderItems(new FolderID().StringToID(folder.m_objFolderID.IDToString()));
        reader.eFileFound -= files.Add;
        Assert.Equal(files.Count, (int)count);
        return files;
    }

    /// <summary>
    /// Byte i is (i % 253) XOR seed. With seed 1, byte 2 is 3 and byte 253 is 1. Because 4096 % 253
    /// is 48, 4 KiB blocks at different offsets differ, so a block read from the wrong place can't
    /// match.
    /// </summary>
    static byte[] Pattern(int length, int seed)
    {
        return Enumerable.Range(0, length).Select(i => (byte)((i % 253) ^ seed)).ToArray();
    }

    /// <summary>
    /// The drive and folder events share one list, so the test can check which kind of event came
    /// first.
    /// </summary>
    [Theory, MemberData(nameof(Kinds))]
    public void Scan_reports_the_drives_then_every_folder_with_its_path_and_deleted_flag(string kind)
    {
        var events = new List<string>();
        var folders = new List<Folder>();
        VMReaderManager reader = Open(kind);
        reader.eDriveFound += d => events.Add("drive " + d.DriveName + " " + d.m_objDriveID.m_ReaderID);
        reader.eFolderFound += f => { events.Add("folder"); folders.Add(f); };
        var percents = new List<short>();
        reader.eGetPercentage += percents.Add;

        // Default ScanParams are used here, and the deleted OldDir is still expected below.
        Assert.True(reader.ScanDisk(new ScanParams()));

        string id = reader.GetReaderGuid().ToString();
        // The first event of the scan is drive C:, and it carries this reader's guid as its reader
        // id.
        Assert.Equal("drive C: " + id, events[0]);
        Assert.Equal(2, events.Count(e => e.StartsWith("drive")));
        // Only the final progress value is checked; it must reach 100.
        Assert.Equal(100, percents.Last());
        // Each drive holds five folders, ten in all, and only OldDir is flagged deleted on each.
        var expected = new List<string>();
        foreach (string drive in new[] { "C:", "D:" })
            expected.AddRange(new[] { drive + "\\ False", drive + "\\Docs False", drive + "\\Docs\\Sub False", drive + "\\Empty False", drive + "\\OldDir True" });
        // Both sides are sorted, so the order of the folder events is not fixed by this test.
        Assert.Equal(expected.OrderBy(s => s), folders.Select(f => f.FullPath + " " + f.m_bIsDeleted).OrderBy(s => s));
        Assert.All(folders, f => Assert.Equal(id, f.m_objFolderID.m_ReaderID));
        // A folder id read back from its string writes the same string.
        Assert.All(folders, f => Assert.Equal(f.m_objFolderID.IDToString(), new FolderID().StringToID(f.m_objFolderID.IDToString()).IDToString()));
    }

    [Fact]
    public void The_licence_check_refuses_the_placeholder_key_so_the_factory_builds_no_reader()
    {
        // CheckMessage returns false for this key, and with that key the factory returns null even
        // for a valid disk folder.
        Assert.False(Message.CheckMessage("YOUR-READER-KEY"));
        string dir = Unpack("monolithicSparse");
        Assert.Null(new VMReaderFactory().CreateInstance(new InstanceParams { m_DiskLocationOrInfo = dir, m_Key = "YOUR-READER-KEY" }));
    }

    [Fact]
    public void Listing_a_folder_gives_its_files_with_sizes_times_and_locations()
    {
        var folders = new List<Folder>();
        VMReaderManager reader = Scan("monolithicSparse", folders);
        List<SysFile> files = List(reader, folders.Single(f => f.FullPath == "D:\\Docs"));

        // D:\Docs holds four files, including the deleted gone.bin. readme.txt is 27 bytes: the 26
        // characters of its text plus a newline.
        Assert.Equal(new[] { "frag.bin 153600 False", "frag2.bin 153600 False", "gone.bin 6000 True", "readme.txt 27 False" },
            files.Select(f => f.FileNameLong + " " + f.Size + " " + f.m_bIsDeleted).OrderBy(s => s));
        SysFile readme = files.Single(f => f.FileNameLong == "readme.txt");
        // Both sides are compared in UTC, so the result doesn't depend on the machine's time zone.
        Assert.Equal(new DateTime(2001, 5, 6, 12, 0, 0, DateTimeKind.Utc), readme.Modified.ToUniversalTime());
        Assert.Equal(".txt", readme.Extension);
        // Location is the full path of the folder the file was listed from.
        Assert.Equal("D:\\Docs", readme.Location);
        Assert.Equal(readme.m_objFileID.IDToString(), new SysFileID().StringToID(readme.m_objFileID.IDToString()).IDToString());
        // An empty folder gives no events, and List also checks that the returned count is 0.
        Assert.Empty(List(reader, folders.Single(f => f.FullPath == "C:\\Empty")));
    }

    [Fact]
    public void Normal_recovery_mode_leaves_deleted_items_out()
    {
        var folders = new List<Folder>();
        VMReaderManager reader = Scan("monolithicFlat", folders, RecoveryMode.Normal);
        Assert.DoesNotContain(folders, f => f.m_bIsDeleted);
        // That is the ten folders of the default scan less the two deleted OldDir folders.
        Assert.Equal(8, folders.Count);
        // Normal mode also drops deleted files from a listing, not only deleted folders.
        Assert.DoesNotContain(List(reader, folders.Single(f => f.FullPath == "C:\\Docs")), f => f.FileNameLong == "gone.bin");
    }

    [Theory, MemberData(nameof(Kinds))]
    public void Files_read_back_as_written_resident_nonresident_sparse_fragmented_and_deleted(string kind)
    {
        var folders = new List<Folder>();
        VMReaderManager reader = Scan(kind, folders);
        // holes.bin is 4096 data bytes, 65536 zero bytes and 4096 more data bytes, 73728 in all.
        // frag.bin and big.bin are nonresident, and the short text files fit resident.
        var expected = new Dictionary<string, byte[]>
        {
            { "root.txt", Encoding.ASCII.GetBytes("root file\n") },
            { "readme.txt", Encoding.ASCII.GetBytes("hello from the reader test\n") },
            { "big.bin", Pattern(200000, 1) },
            { "holes.bin", Pattern(4096, 2).Concat(new byte[65536]).Concat(Pattern(4096, 3)).ToArray() },
            { "frag.bin", Pattern(153600, 4) },
            { "gone.bin", Pattern(6000, 6) },
            { "old.txt", Encoding.ASCII.GetBytes("old file\n") },
        };
        // Every expected file exists on both C: and D:, so each must be checked twice.
        int checkedFiles = 0;
        foreach (Folder folder in folders)
            foreach (SysFile listed in List(reader, folder).Where(f => expected.ContainsKey(f.FileNameLong)))
            {
                // The file is fetched again by its parsed id rather than read from the listed
                // object, which tests the lookup by id.
                SysFile file = reader.GetFile(new SysFileID().StringToID(listed.m_objFileID.IDToString()));
                byte[] want = expected[file.FileNameLong];
                Assert.Equal(want, file.Read(0, want.Length));
                // The program saves in 4 KiB blocks: each block is min(4096, Size - offset) bytes.
                var saved = new List<byte>();
                // For big.bin, 200000 bytes, this reads 48 full blocks (196608 bytes) and then a
                // last block of 3392 bytes.
                for (long offset = 0; offset < file.Size; offset += 4096)
                {
                    byte[] block = file.Read(offset, 4096);
                    Assert.Equal((int)Math.Min(4096, file.Size - offset), block.Length);
                    saved.AddRange(block);
                }
                Assert.Equal(want, saved.ToArray());
                // A read starting exactly at Size returns null, not an empty array.
                Assert.Null(file.Read(file.Size, 4096));
                checkedFiles++;
            }
        // That is 14 files, seven names on each of the two drives.
        Assert.Equal(2 * expected.Count, checkedFiles);
        // These grain reads run only when the reader has a grain stream.
        if (null != reader.m_GrainStrm)
        {
            // Grain 1 (64 KiB into the disk) holds only zeros, so it is not allocated.
            byte[] unallocated;
            // The read returns 1 and gives a 1024-byte buffer of zeros.
            Assert.Equal(1, reader.m_GrainStrm.read(65536, 1024, out unallocated));
            Assert.All(unallocated, b => Assert.Equal(0, b));
            // Far past the disk's end the grain table entry can't be read, and the read fails.
            Assert.Equal(-1, reader.m_GrainStrm.read(1L << 40, 512, out unallocated));
        }
    }

    [Fact]
    public void Search_matches_names_and_date_ranges_in_the_selected_folders_of_this_reader()
    {
        var folders = new List<Folder>();
        VMReaderManager reader = Scan("twoGbMaxExtentSparse", folders);
        var hits = new List<string>();
        reader.eFileFound += f => hits.Add(f.FullPath);
        // The selection holds every C: folder, parsed back from its string as the program passes
        // it.
        ArrayList selected = new ArrayList(folders.Where(f => f.FullPath.StartsWith("C:")).Select(f => new FolderID().StringToID(f.m_objFolderID.IDToString())).ToList());
        var other = new FolderID().StringToID(folders.Single(f => f.FullPath == "D:\\Docs").m_objFolderID.IDToString());
        // This copy keeps its folder fields but is given a fresh reader guid, so it belongs to no
        // reader in this test.
        other.m_ReaderID = Guid.NewGuid().ToString();
        selected.Add(other);

        // D:\Docs, given under another reader's id, is left out.
        Assert.Equal(1u, reader.SearchItems(new SearchParams { m_SearchText = "READ", m_arrSelFolderIds = selected }));
        Assert.Equal(new[] { "C:\\Docs\\readme.txt" }, hits);
        // The handler stays subscribed, so the hits are cleared between searches.
        hits.Clear();
        // The upper-case READ above still found readme.txt, so name matching ignores case. Here
        // the pattern and date range together leave only readme.txt; root.txt and old.txt fall
        // outside the range.
        Assert.Equal(1u, reader.SearchItems(new SearchParams { m_SearchText = "*.txt", m_dateFilterType = DateFilterType.Modified,
            m_dateTimeFrom = new DateTime(2001, 5, 6), m_dateTimeTo = new DateTime(2003, 1, 1), m_arrSelFolderIds = selected }));
        Assert.Equal(new[] { "C:\\Docs\\readme.txt" }, hits);
        hits.Clear();
        // An empty search text with only a date range matches the two files modified in that
        // range. The hits are sorted because their order is not fixed.
        reader.SearchItems(new SearchParams { m_SearchText = "", m_dateFilterType = DateFilterType.Modified,
            m_dateTimeFrom = new DateTime(2003, 1, 1), m_dateTimeTo = new DateTime(2003, 12, 31), m_arrSelFolderIds = selected });
        Assert.Equal(new[] { "C:\\Docs\\Sub\\big.bin", "C:\\Docs\\Sub\\holes.bin" }, hits.OrderBy(h => h));
    }

    [Theory, MemberData(nameof(Kinds))]
    public void A_scanned_reader_saved_to_a_file_is_restored_by_the_factory_and_lists_and_reads_without_a_scan(string kind)
    {
        var folders = new List<Folder>();
        VMReaderManager scanned = Scan(kind, folders);
        // The saved reader is written next to the unpacked folder, as dir + ".reader".
        string saved = Unpack(kind) + ".reader";
        Assert.True(scanned.Serialize(saved));

        // The factory restores the reader from the file, choosing the class by m_DiskType, with no
        // scan and no descriptor parsing.
        IDiskReader restored = new VMReaderFactory().CreateInstance(new DeserializeParams { m_DiskType = kind, m_SerailizedFilePath = saved });
        Assert.Equal(scanned.GetReaderGuid(), restored.GetReaderGuid());
        Folder sub = folders.Single(f => f.FullPath == "D:\\Docs\\Sub");
        List<SysFile> files = List(restored, sub);
        // The restored reader lists D:\Docs\Sub with the same names as the scanned one, so the
        // folder tree must be in the saved file.
        Assert.Equal(List(scanned, sub).Select(f => f.FileNameLong).OrderBy(n => n), files.Select(f => f.FileNameLong).OrderBy(n => n));
        SysFileID big = new SysFileID().StringToID(files.Single(f => f.FileNameLong == "big.bin").m_objFileID.IDToString());
        // Reading all 200000 bytes of big.bin through both readers checks that the restored one
        // can still reach the disk data.
        Assert.Equal(scanned.GetFile(big).Read(0, 200000), restored.GetFile(big).Read(0, 200000));
        // A missing file makes DeSerialize return false, and the factory then returns null rather
        // than throwing.
        Assert.False(new MonolithicFlat().DeSerialize(new DeserializeParams { m_SerailizedFilePath = saved + ".missing" }));
        Assert.Null(new VMReaderFactory().CreateInstance(new DeserializeParams { m_DiskType = kind, m_SerailizedFilePath = saved + ".missing" }));
    }

    [Fact]
    public void The_dictionary_enumerator_steps_over_an_empty_dictionary_and_starts_again_after_Reset()
    {
        // The three dictionaries are walked in order, and the empty middle one must be skipped
        // rather than end the walk.
        var enumerator = new PrinoVexDictEnum<int, string>(new[] { new Dictionary<int, string> { { 1, "a" } }, new Dictionary<int, string>(), new Dictionary<int, string> { { 2, "b" } } });
        // Drains the enumerator until MoveNext is false. Current is boxed, so it is cast back to
        // KeyValuePair.
        Func<List<int>> keys = () => { var found = new List<int>(); while (enumerator.MoveNext()) found.Add(((KeyValuePair<int, string>)enumerator.Current).Key); return found; };
        Assert.Equal(new[] { 1, 2 }, keys());
        enumerator.Reset();
        Assert.Equal(new[] { 1, 2 }, keys());
    }

    [Fact]
    public void Each_filter_type_sets_a_flag_of_its_own()
    {
        // Each FilterType is added to a fresh Filter, so every flag comes from one type alone.
        var flags = Enum.GetValues(typeof(FilterType)).Cast<FilterType>().Select(type => { var filter = new Filter(); filter.AddFilter(type); return filter.m_filterTypes; }).ToList();
        // A nonzero flag with flag & (flag - 1) == 0 has exactly one bit set. For example, 8 & 7
        // is 0, but 6 & 5 is 4.
        Assert.All(flags, flag => Assert.True(flag != 0 && (flag & (flag - 1)) == 0));
        // No two types may share a bit, so every flag must be distinct.
        Assert.Equal(flags.Count, flags.Distinct().Count());
    }

    [Fact]
    public void StopProcess_stops_a_scan_and_a_listing_until_Reset_which_keeps_the_tree()
    {
        VMReaderManager stopped = Open("monolithicFlat");
        var found = new List<Folder>();
        stopped.eFolderFound += found.Add;
        // StopProcess is called from inside the first drive event, so the scan stops before any
        // folder is reported.
        stopped.eDriveFound += d => stopped.StopProcess();
        // A stopped scan makes ScanDisk return false.
        Assert.False(stopped.ScanDisk(new ScanParams()));
        Assert.Empty(found);

        var folders = new List<Folder>();
        VMReaderManager reader = Scan("monolithicFlat", folders);
        Folder docs = folders.Single(f => f.FullPath == "C:\\Docs");
        Assert.True(reader.StopProcess());
        // After StopProcess the listing yields no files, and List checks that the returned count
        // is also 0.
        Assert.Empty(List(reader, docs));
        reader.Reset();
        // Reset clears the stop without rescanning. The tree kept from the scan lists all four
        // files of C:\Docs.
        Assert.Equal(4, List(reader, docs).Count);
    }
}
