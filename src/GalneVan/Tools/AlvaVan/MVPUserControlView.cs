using System.ComponentModel;
using System.Windows.Forms;

namespace GalneVan.Tools.AlvaVan
{
    /// <summary>
    /// Base of the user controls that act as the view of a presenter. It carries the IView state:
    /// the name of the parent it is shown in and whether it is displayed, and the container
    /// control that hosts it.
    /// </summary>
    public class MVPUserControlView : UserControl, IView
    {
        /// <summary>
        /// Gets or sets ParentName
        /// </summary>
        [DefaultValue(null)]
        public string ViewParent { get; set; }

        /// <summary>
        /// Gets or sets Boolean value to set display state
        /// </summary>
        [DefaultValue(false)]
        public bool IsDisplayed { get; set; }

        /// <summary>
        /// Gets or sets the control that hosts this view.
        /// </summary>
        [DefaultValue(null)]
        public Control ViewContainer { get; set; }
    }
}
