/*
 * Event data holding one public flag, true unless a handler clears it.
 */
using System;

namespace PrinoVex.UIFramework
{
    public class CancelExportEventArgs:EventArgs
    {
        public bool m_bStopExport = true;
    }
}
