/*
 * A TreeView that paints itself through a double buffer: the constructor turns on user painting
 * with buffering, OnPaint has the default window procedure draw into the buffer's device context,
 * and WndProc swallows background erase requests.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GalneVan.Tools.SysTreeView
{
    public class SysTreeView : System.Windows.Forms.TreeView
    {
        public SysTreeView()
            : base()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.GetStyle(ControlStyles.UserPaint))
            {
                Message mymessage = new Message();
                mymessage.HWnd = this.Handle;
                mymessage.Msg = 0x318;
                // GetHdc locks e.Graphics until ReleaseHdc, so the handle is released before
                // base.OnPaint passes e on to Paint handlers.
                mymessage.WParam = e.Graphics.GetHdc();
                mymessage.LParam = (IntPtr)(4);
                DefWndProc(ref mymessage);
                e.Graphics.ReleaseHdc(mymessage.WParam);
            }

            base.OnPaint(e);
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x14: // WM_ERASEBKGND 
                    m.Result = (IntPtr)1; // Suppress 
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}
