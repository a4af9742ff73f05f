/*
 * Cell editor contract: Initialize passes an EditorController, then BeginEdit, ApplyEdit and
 * CancelEdit act on the read-only Cell and untyped Data.
 */
using System.Windows.Forms;
using SYSALIN.Controls.Grid.Data;

namespace SYSALIN.Controls.Grid.Editor
{
    public interface ITreeListEditor
    {
        void Initialize(EditorController controller);

        object Data { get; set; }

        TreeListCell Cell { get; }

        void ApplyEdit();
        
        void BeginEdit();
        
        void CancelEdit();
    }
}
