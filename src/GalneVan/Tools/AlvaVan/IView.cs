using System;

namespace GalneVan.Tools.AlvaVan
{
    /// <summary>
    /// Interface to hold all the methods to be implemented by 
    /// all the View classes
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// Gets or sets ParentName
        /// </summary>
        string ViewParent { get; set; }

        /// <summary>
        /// Gets or sets Boolean value to set display state
        /// </summary>
        bool IsDisplayed { get; set; }
    }
}
