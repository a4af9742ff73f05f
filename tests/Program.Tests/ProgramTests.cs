/*
 * Drives the program's real window and presenter through reflection on their private fields and
 * methods, so field and method names must match the program exactly. The constructor unpacks the
 * gzipped disk image into the shared fixture folder once, clears the static reader table and shows
 * a fresh window. Scan must run before SelectFolder or Extract, which rely on the trees it fills.
 * Workers run synchronously or on a task while Pump keeps the window's message loop turning. The
 * last two tests use only the file finder and a throwaway folder.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PrinoVex.VMwareRecovery;
using PrinoVex.VMwareRecovery.Classes;
using PrinoVex.VMwareRecovery.View;
using TORTEZA.DiskReader;
using TORTEZA.SysDiskItems;
using TORTEZA.VMReader;
using TORTEZA.VMwareCommon;
using Xunit;

// The program's jobs, run through its own main window, presenter and view manager. The reader's
// key check refuses every key, so the tests begin behind it: the reader is built directly from
// the reader's monolithicSparse fixture (one disk, NTFS C: and D: with the same tree) and put into
// the view manager's reader table the way ViewManager.Scan does. Modal dialogs (alerts, progress
// views, folder browser) are never opened: the workers' own DoWork runs instead.
public class ProgramTests : IDisposable
{
    /// <summary>
    /// Covers private and static members, so the same helpers reach instance fields and
    /// ViewManager's static table.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// Shared by every test and kept between runs, unlike the per-test temp folder.
    /// </summary>
    static readonly string Fixture = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "unpacked", "Fixture VM");

    readonly OutlookStyleUI m_ui;
    /// <summary>
    /// A new GUID per test instance, so tests never see each other's output.
    /// </summary>
    readonly string m_temp = Path.Combine(Path.GetTempPath(), "program-tests-" + Guid.NewGuid().ToString("N"));

    public ProgramTests()
    {
        // Unpacked only when the folder is missing, so later runs reuse the disk image already
        // there.
        if (!Directory.Exists(Fixture))
        {
            Directory.CreateDirectory(Fixture);
            using (var input = new GZipStream(File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fixtures", "disk.vmdk.gz")), CompressionMode.Decompress))
            using (var output = File.Create(Path.Combine(Fixture, "disk.vmdk")))
                input.CopyTo(output);
            // The guestOS value here is the one the extraction test expects in its "VM 1( winxppro
            // )" folder name.
            File.WriteAllText(Path.Combine(Fixture, "Fixture.vmx"), "displayName = \"Fixture VM\"\nguestOS = \"winxppro\"\n");
        }
        Directory.CreateDirectory(m_temp);
        // The reader table is static, so rows left by an earlier test would otherwise still be
        // there.
        Readers().Rows.Clear();
        m_ui = new OutlookStyleUI();
        m_ui.Show();
        // Lets queued window messages run before a test starts.
        Application.DoEvents();
    }

    public void Dispose()
    {
        m_ui.Dispose();
        Directory.Delete(m_temp, true);
    }

    /// <summary>
    /// A Type target reads a static field with a null instance, as in Get(typeof(ViewManager),
    /// "m_dtTblAllReaders").
    /// </summary>
    static object Get(object target, string name) => (target as Type ?? target.GetType()).GetField(name, Any).GetValue(target is Type ? null : target);
    static void Set(object target, string name, object value) => target.GetType().GetField(name, Any).SetValue(target, value);
    /// <summary>
    /// Looks methods up by name alone, so an overloaded name would make GetMethod throw.
    /// </summary>
    static object Call(object target, string name, params object[] args) => (target as Type ?? target.GetType()).GetMethod(name, Any).Invoke(target is Type ? null : target, args);
    static DataTable Readers() => (DataTable)Get(typeof(ViewManager), "m_dtTblAllReaders");
    object Presenter => Get(m_ui, "m_outStylePres");
    TreeView Tree(string name) => (TreeView)Get(m_ui, name);

    /// <summary>
    /// Spins the message loop in 5 ms steps until done returns true, and fails the test after 60
    /// seconds.
    /// </summary>
    static void Pump(Func<bool> done)
    {
        var watch = Stopwatch.StartNew();
        while (!done())
        {
            Application.DoEvents();
            Thread.Sleep(5);
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "timed out");
        }
    }

    /// <summary>
    /// Builds the reader from the fixture's descriptor, adds its row and events as ViewManager.Scan
    /// does, scans on a worker while the window takes the events, and marks the scan complete.
    /// </summary>
    IDiskReader Scan()
    {
        var info = new DiskInfoParams(Fixture);
        // Passed as an array so the method's out argument is written back into args[1].
        object[] args = { info, null };
        Assert.True((bool)Call(new VMReaderFactory(), "getVMDiskType", args));
        IDiskReader reader = new MonolithicSparse(info);
        string id = reader.GetReaderGuid().ToString();
        Call(typeof(ViewManager), "AddRowToReaderTab", new ReadeTabParams(reader, id, Fixture, false));
        Call(typeof(ViewManager), "registerReaderEvents", reader);
        // Scanning off the test thread leaves that thread free to pump messages while the window
        // takes the reader's events.
        Task<bool> scan = Task.Run(() => reader.ScanDisk(new ScanParams { m_DiskIndexOrPath = Fixture }));
        Pump(() => scan.IsCompleted);
        Assert.True(scan.Result);
        ((DataRow[])Call(typeof(ViewManager), "getRowFrmReaderTab", id))[0]["ScanComplete"] = true;
        return reader;
    }

    TreeNode Node(string treeName, params string[] path)
    {
        // Starts at the first root, the VM; each path part picks a child by its key.
        TreeNode node = Tree(treeName).Nodes[0];
        foreach (string part in path)
            node = node.Nodes[part];
        return node;
    }

    DataTable SelectFolder(params string[] path)
    {
        Tree("sysTreeViewExplore").SelectedNode = Node("sysTreeViewExplore", path);
        // Selecting the node starts the window's item load; this waits until its in-progress flag
        // clears.
        Pump(() => !(bool)Get(m_ui, "m_bIsGetFldItemsInProgress"));
        return ((ExploreUsrCntrl)Get(m_ui, "m_objExploreUsrCntrl")).getDataSource();
    }

    /// <summary>
    /// Sorted, so the assertions do not depend on row order.
    /// </summary>
    static string[] Names(DataTable table) => table.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).OrderBy(n => n).ToArray();

    /// <summary>
    /// Byte i is (i % 253) XOR seed: with seed 1, i=0 gives 1, i=2 gives 3 and i=253 gives 1 again.
    /// </summary>
    static byte[] Pattern(int length, int seed) => Enumerable.Range(0, length).Select(i => (byte)((i % 253) ^ seed)).ToArray();

    [Fact]
    public void Scanning_a_fixture_VM_fills_both_trees_under_its_display_name()
    {
        Scan();

        foreach (string tree in new[] { "sysTreeViewExplore", "sysTreeViewSearch" })
        {
            TreeNode root = Tree(tree).Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Fixture VM", root.Text);
            Assert.Equal(new[] { "C:", "D:" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n));
            Assert.Equal(new[] { "Docs", "Empty", "OldDir" }, Node(tree, "C:").Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n));
            Assert.Equal("Sub", Node(tree, "D:", "Docs").Nodes.Cast<TreeNode>().Single().Text);
            // The folder's tag holds its ID string, which Extract later turns back into a
            // FolderID.
            Assert.Contains(";", (string)Node(tree, "D:", "Docs", "Sub").Tag);
        }
    }

    [Fact]
    public void Selecting_a_folder_fills_the_explore_grid_with_its_files()
    {
        Scan();

        DataTable files = SelectFolder("C:", "Docs");

        Assert.Equal(new[] { "frag.bin", "frag2.bin", "gone.bin", "readme.txt" }, Names(files));
        DataRow readme = files.Rows.Cast<DataRow>().Single(r => (string)r["Name"] == "readme.txt");
        // 27 is the length of "hello from the reader test\n", the content the other tests read
        // back.
        Assert.Equal(27L, readme["Size (Bytes)"]);
        Assert.Equal("C:\\Docs", readme["Location"]);
        Assert.True((bool)readme[" "]);
    }

    [Fact]
    public void Selecting_a_text_file_saves_it_in_the_previews_folder()
    {
        Scan();
        DataTable files = SelectFolder("D:", "Docs");
        // The grid field is declared on ExploreUsrCntrl, so it is looked up on that type.
        var grid = (DataGridView)typeof(ExploreUsrCntrl).GetField("dataGridView", Any).GetValue(Get(m_ui, "m_objExploreUsrCntrl"));
        string previews = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Previews");
        // Removed first, so the file read below can only come from this selection.
        if (Directory.Exists(previews))
            Directory.Delete(previews, true);

        // Maps the table row to the grid row of the same index; the file is checked at once, with
        // no pumping after the selection.
        grid.Rows[files.Rows.IndexOf(files.Select("Name = 'readme.txt'")[0])].Selected = true;

        Assert.Equal("hello from the reader test\n", File.ReadAllText(Path.Combine(previews, "readme.txt")));
    }

    [Fact]
    public void A_search_of_the_ticked_folders_fills_the_search_grid()
    {
        Scan();
        var bar = (SYSALIN.Controls.NavigationBar.ExNavigationBar)Get(m_ui, "exNavigationBar");
        bar.SelectedPanel = (SYSALIN.Controls.NavigationBar.ExNavigationPanel)Get(m_ui, "exNavigationPanelSearch");
        // Calls the click handler directly to switch the window to the search panel.
        Call(m_ui, "exNavigationBar_Click", bar, EventArgs.Empty);
        // D:\Docs also holds readme.txt, so unticking D: makes the single hit below come from C:
        // only.
        Node("sysTreeViewSearch", "D:").Checked = false;
        var tree = (GalneVan.Tools.SysTreeView.SysTreeView)Tree("sysTreeViewSearch");
        var search = new SearchParams { m_SearchText = "readme", m_arrSelFolderIds = new Helper().GetSelectedFolderIds(ref tree) };
        // A fresh worker, so DoWork can check for cancellation without the progress dialog.
        Set(Presenter, "m_BGWrkSrchItemsThread", new BackgroundWorker { WorkerSupportsCancellation = true });
        var work = new DoWorkEventArgs(search);

        Task task = Task.Run(() => Call(Presenter, "m_BGWrkSrchItemsThread_DoWork", null, work));
        Pump(() => task.IsCompleted);
        // The window's completion method runs on the test thread before the search grid is read.
        m_ui.GetFolderItemsCompleted();

        Assert.Equal(1u, work.Result);
        DataTable found = ((SearchUsrCntrl)Get(m_ui, "m_objSrchUsrCntrl")).getDataSource();
        Assert.Equal(new[] { "readme.txt" }, Names(found));
        Assert.Equal("C:\\Docs", found.Rows[0]["Location"]);
    }

    /// <summary>
    /// Runs the presenter's extraction worker as ExtractFiles and ExtractFilesAsOriginal set it up,
    /// for the file readme.txt of C:\Docs and the folder C:\Docs\Sub.
    /// </summary>
    ExtractionReport Extract(bool p_bAsOriginal, string p_strTarget)
    {
        Scan();
        DataTable files = SelectFolder("C:", "Docs");
        // The grid stores File_ID as a string, converted back to an ID here.
        var fileIds = new ArrayList { new SysFileID().StringToID((string)files.Rows.Cast<DataRow>().Single(r => (string)r["Name"] == "readme.txt")["File_ID"]) };
        var folderIds = new ArrayList { new FolderID().StringToID((string)Node("sysTreeViewExplore", "C:", "Docs", "Sub").Tag) };
        var report = new ExtractionReport();
        Call(Presenter, "createCDTPLFolder");
        Set(Presenter, "m_extractReport", report);
        Set(Presenter, "m_BGWrkExtractItemsThread", new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true });
        // Set as the presenter would before starting the worker.
        Set(Presenter, "m_bExtractionInProgress", true);

        // As original, the target plus a trailing backslash fills the first path slot and the
        // second is empty; otherwise the target goes in the second slot alone.
        Call(Presenter, "m_BGWrkExtractItemsThread_DoWork", null, new DoWorkEventArgs(new ExtractItemParams(fileIds, folderIds, p_bAsOriginal,
            p_bAsOriginal ? p_strTarget + "\\" : string.Empty, p_bAsOriginal ? string.Empty : p_strTarget, false)));
        return report;
    }

    [Fact]
    public void Extraction_writes_the_files_with_their_content_under_the_VM_folder_and_fills_the_report()
    {
        ExtractionReport report = Extract(false, m_temp);

        // The drive letter appears without its colon in the output path.
        string vm = Path.Combine(m_temp, "VM 1( winxppro )", "C", "Docs");
        Assert.Equal("hello from the reader test\n", File.ReadAllText(Path.Combine(vm, "readme.txt")));
        Assert.Equal(Pattern(200000, 1), File.ReadAllBytes(Path.Combine(vm, "Sub", "big.bin")));
        Assert.True(File.Exists(Path.Combine(vm, "Sub", "holes.bin")));
        Assert.True(report.hasData());
        DataRow row = ((DataTable)Get(report, "m_dtTableReport")).Rows.Cast<DataRow>().Single();
        // A single report row, compared with its cells typed as they are stored: an int, then two
        // longs.
        Assert.Equal(new object[] { 1, 3L, 0L }, row.ItemArray);
    }

    [Fact]
    public void Extraction_as_original_puts_the_files_under_the_chosen_partition()
    {
        Extract(true, m_temp);

        // As original leaves out the VM and partition folders, so Docs sits straight under the
        // target.
        Assert.Equal("hello from the reader test\n", File.ReadAllText(Path.Combine(m_temp, "Docs", "readme.txt")));
        Assert.Equal(Pattern(200000, 1), File.ReadAllBytes(Path.Combine(m_temp, "Docs", "Sub", "big.bin")));
    }

    [Fact]
    public void The_scan_report_holds_a_row_per_VM_folder_and_the_key_check_fails_each_scan()
    {
        var report = new ScanReport();
        Set(Presenter, "m_scanReport", report);
        Set(Presenter, "m_BGWrkScanThread", new BackgroundWorker { WorkerSupportsCancellation = true });
        string second = Path.Combine(m_temp, "Second VM");
        Directory.CreateDirectory(second);

        foreach (string folder in new[] { Fixture, second })
            Call(Presenter, "m_BGWrkScanThread_DoWork", null, new DoWorkEventArgs(folder));

        Assert.True(report.hasData());
        var rows = ((DataTable)Get(report, "m_dtTableReport")).Rows.Cast<DataRow>().Select(r => r["VM Folder"] + " " + r["Status"]);
        Assert.Equal(new[] { Fixture + " Failed", second + " Failed" }, rows);
        // Both key checks failed, so no reader row was ever added.
        Assert.Equal(0, Readers().Rows.Count);
    }

    [Fact]
    public void A_drive_search_lists_the_VM_folder_of_a_VMDK_file_and_does_not_follow_links()
    {
        string vm = Path.Combine(m_temp, "VMs", "Win");
        Directory.CreateDirectory(vm);
        File.WriteAllText(Path.Combine(vm, "Win.vmx"), "displayName = \"Win\"\nguestOS = \"win7\"\n");
        // An empty file with an upper-case extension, which the search is expected to find anyway.
        File.WriteAllText(Path.Combine(vm, "Win.VMDK"), "");
        // A disk image directly in the searched folder is found too.
        File.WriteAllText(Path.Combine(m_temp, "Root.vmdk"), "");
        // Links the VM folder back to the searched root; following it would list the same folders
        // again under the link.
        Process.Start("ln", "-s \"" + m_temp + "\" \"" + Path.Combine(vm, "loop") + "\"").WaitForExit();
        var finder = new FileFinder();
        finder.FileFound += (FileFinder.OnFileFound)Delegate.CreateDelegate(typeof(FileFinder.OnFileFound), Presenter, "objFileFinder_FileFound");
        // The presenter's event starts unsignalled for this search.
        Set(Presenter, "m_QueueCreatedEvent", new ManualResetEvent(false));

        Call(Presenter, "SearchVMFolders", new SearchVMParams(new FindParams { m_bSearchVM = true, m_strDrive = m_temp }, finder));

        var list = (DataTable)Get(Presenter, "m_dtTbleVMList");
        // m_temp is listed because of Root.vmdk directly inside it.
        Assert.Equal(new[] { m_temp, vm }, list.Rows.Cast<DataRow>().Select(r => (string)r["VM Folder"]).OrderBy(f => f));
        // A found VM row holds the tick, display name, guest OS and folder, in that order.
        Assert.Equal(new object[] { true, "Win", "win7", vm }, list.Rows.Cast<DataRow>().Single(r => (string)r["VM Folder"] == vm).ItemArray);
    }

    [Fact]
    public void A_stopped_drive_search_ends_and_the_next_search_runs_in_full()
    {
        foreach (string name in new[] { "A", "B" })
        {
            Directory.CreateDirectory(Path.Combine(m_temp, name));
            File.WriteAllText(Path.Combine(m_temp, name, name + ".vmdk"), "");
        }
        var finder = new FileFinder();
        bool stopOnFound = true;
        // Stops the search at the first match while stopOnFound is true.
        finder.FileFound += (sender, e) => { if (stopOnFound) finder.StopSearch(); };
        var drives = new ArrayList { m_temp };

        // Only the match found before the stop is returned.
        Assert.Equal(1, finder.Search(".vmdk", drives).Rows.Count);
        stopOnFound = false;
        Assert.Equal(2, finder.Search(".vmdk", drives).Rows.Count);
        // A stop while no search runs does not hold back the next one.
        finder.StopSearch();
        File.WriteAllText(Path.Combine(m_temp, "A", "C.vmdk"), "");
        // The third search finds A.vmdk, B.vmdk and the new C.vmdk.
        Assert.Equal(3, finder.Search(".vmdk", drives).Rows.Count);
    }
}
