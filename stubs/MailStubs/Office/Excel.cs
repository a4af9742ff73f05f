// Plain stand-in for the Excel interop types (Microsoft.Office.Interop.Excel) that the attachment
// preview uses to close workbooks left open in its preview folder. Excel is a host program that is
// not rebuilt here; without it no Excel application object is ever found, so these types are only
// named, never created.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        Workbooks Workbooks { get; }
    }

    public interface Workbooks : IEnumerable
    {
    }

    public interface Workbook
    {
        string FullName { get; }

        void Close(object p_saveChanges, object p_fileName, object p_route);
    }
}
