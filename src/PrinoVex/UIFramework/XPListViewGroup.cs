using System.ComponentModel;

namespace PrinoVex.UIFramework
{
    /// <summary>
    /// Defines a collection of group to be used with the 
    /// XPListView control.
    /// </summary>
    [TypeConverter(typeof(XPListViewGroupConverter))]
    public class XPListViewGroup
    {
        #region Variables defined

        private string _text;   // Group display string
        private int _index;     // Group index

        #endregion

        #region Constructors

        public XPListViewGroup()
        {
        }

        /// <summary>
        /// The index is stored as given; no check ties it to a position in any list.
        /// </summary>
        public XPListViewGroup(string text, int index)
        {
            _text = text;
            _index = index;
        }

        /// <summary>
        /// GroupIndex stays 0 here, as it does with the parameterless constructor.
        /// </summary>
        public XPListViewGroup(string text)
        {
            _text = text;
        }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets/Sets the Group Text
        /// </summary>
        public string GroupText
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Gets/Sets the group index value
        /// </summary>
        public int GroupIndex
        {
            get { return _index; }
            set { _index = value; }
        }
        
        /// <summary>
        /// Returns the group text, so it is null when no text was ever set.
        /// </summary>
        public override string ToString()
        {
            return _text;
        }
        
        #endregion
    }
}
