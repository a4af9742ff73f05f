/*
 * Declares the painting contract for the tree-list grid and two related types. A renderer is bound
 * to a TreeListView through Initialize. It then gets a Graphics and target rectangles or
 * coordinates for each visual part: border, column and row headers, rows, groups, indicators, the
 * summary row and the filter row line. GridLines lists grid-line options, and IRenderSupport
 * exposes a settable render type and MetroScheme.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using SYSALIN.Controls.Grid.Data;
using SYSALIN.Controls.Grid.ScrollBar;
using SYSALIN.Controls.Grid.Summary;
using SYSALIN.Controls.Grid.Filter;

namespace SYSALIN.Controls.Grid.Render
{
    public interface ITreeListRenderer
    {
        /// <summary>
        /// The paint methods take no view argument, so this is the only member that hands the
        /// renderer its TreeListView.
        /// </summary>
        void Initialize(TreeListView treeListView);
        void PaintBorder(Graphics g, Rectangle bounds);
        
        void PaintColumnHeaderBackGround(Graphics g, Rectangle bounds);
        void PaintColumnHeader(Graphics g, TreeListColumn column, Rectangle columnBounds, bool isDragColumn);
        void PaintColumnResizeIndicator(Graphics g, int positionX, int positionTop, int positionBottom);
        void PaintColumnSortIndicator(Graphics g, TreeListColumn column, Rectangle bounds);
        void PaintColumnFilterIndicator(Graphics g, TreeListColumn column, Rectangle bounds);
        void PaintFocusRectangle(Graphics g, Rectangle bounds);
        void PaintRowColumnHeaderBackGround(Graphics g, Rectangle rectangle);
        void PaintRowColumnHeader(Graphics g, Rectangle rectangle);
        void PaintRowHeadersBackground(Graphics g, TreeListRow row, Rectangle bounds);
        void PaintScrollBarGap(Graphics g, Rectangle bounds);
        void PaintRowHeader(Graphics g, TreeListRow row, Rectangle bounds);
        void PaintSelectedElement(Graphics g, TreeListElement element, Rectangle bounds, Color selectionBackColor);
        void PaintColumnMoveInidcator(Graphics g, bool insertBefore, TreeListColumn columnMovingTo);
        void PaintMovingColumn(Graphics g, TreeListColumn column, Rectangle bounds);
        void PaintGroup(Graphics g, TreeListGroup group, Rectangle bounds);
        void PaintGroupExpansionIndicator(Graphics g, TreeListGroup group, Rectangle expansionBounds, bool isExpanded);
        void PaintGroupBox(Graphics g, Rectangle bounds, Font font, string groupBoxText, bool groupsAvailable);
        void PaintExpansionIndicator(Graphics g, Rectangle expansionBounds, Rectangle columnBounds, bool isExpanded, bool hasChildren);
        void PaintRowResizeIndicator(Graphics g, int y, int leftBounds, int rightBounds);
        void PaintBusyWaitIndicator(Graphics g);
        void PaintSummaryRow(Graphics g, Rectangle rectangle);
        /// <summary>
        /// Gets all summarizers for one column in a single call rather than one call per
        /// summarizer.
        /// </summary>
        void PaintSummaryRowColumn(Graphics gc, TreeListColumn column,  List<SummarizerBase> summarizers, Rectangle bounds);
        /// <summary>
        /// The only member that returns an object instead of painting; it yields the scroll bar's
        /// ScrollBarExRenderer.
        /// </summary>
        ScrollBarExRenderer GetScrollBarRenderer();

        void PaintHoveredRow(Graphics g, TreeListRow row, Rectangle Bounds, Color hoverBackColor);
        void PaintRowDetailsExpansionIndicator(Graphics g, TreeListRow row, bool hoverred);

        void PaintFilterRowLine(Graphics g, Rectangle bounds);

    }

    /// <summary>
    /// Both equals Horizontal | Vertical numerically (1 | 2 = 3), though the enum isn't marked
    /// Flags.
    /// </summary>
    public enum GridLines
    {
        None,
        Horizontal,
        Vertical,
        Both
    }
    
    /// <summary>
    /// Lets a control expose its EnRenderType and MetroScheme colours, both settable.
    /// </summary>
    public interface IRenderSupport
    {
        SYSALIN.Controls.Common.EnRenderType RenderType { get; set; }
        
        MetroScheme MetroColorScheme { get; set; }
    }
}
