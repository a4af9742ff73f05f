// Plain stand-in for the DSOFramer Office viewer ActiveX (AxDSOFramer.AxFramerControl and
// DSOFramer.dsoActivationPolicy). The real control hosts Word, Excel or PowerPoint, a host program
// that is not rebuilt here: this one only keeps the settings it is given and shows the name of the
// document it is asked to open, so the preview code runs.
using System.IO;
using System.Windows.Forms;

namespace DSOFramer
{
    public enum dsoActivationPolicy
    {
        dsoKeepUIActiveOnAppDeactive,
    }
}

namespace AxDSOFramer
{
    public class AxFramerControl : Label
    {
        public bool Menubar { get; set; }

        public bool MenuAccelerators { get; set; }

        public bool Toolbars { get; set; }

        public bool Titlebar { get; set; }

        public DSOFramer.dsoActivationPolicy ActivationPolicy { get; set; }

        public void Open(object p_document)
        {
            Text = Path.GetFileName(System.Convert.ToString(p_document));
        }
    }
}
