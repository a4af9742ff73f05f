/*
 * Checks that a simulated left click on the navigation bar's first panel button changes the
 * selection before the bar raises Click. A subclass sends raw button-down and button-up messages
 * straight to WndProc. A Click handler records the selected panel at that moment, so the test sees
 * the state the event handler sees.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYSALIN.Controls.NavigationBar;
using Xunit;

namespace Controls.Tests
{
    public class NavigationBarTests
    {
        /// <summary>
        /// Feeds the bar the window messages of a left-button press and release.
        /// </summary>
        private class UserClickedBar : ExNavigationBar
        {
            public void LeftClick(Point p)
            {
                // Packs the point the way lParam carries it, with Y in the high 16 bits and X in
                // the low 16. The test's point (80, 400) gives (400 << 16) | 80.
                IntPtr lParam = (IntPtr)((p.Y << 16) | p.X);
                Message down = Message.Create(Handle, 0x201, (IntPtr)1, lParam); // WM_LBUTTONDOWN, MK_LBUTTON
                WndProc(ref down);
                Message up = Message.Create(Handle, 0x202, IntPtr.Zero, lParam); // WM_LBUTTONUP
                WndProc(ref up);
            }
        }

        [Fact]
        public void ClickOnAPanelButtonSelectsItBeforeClickIsRaised()
        {
            // Built as the main window's designer builds it.
            UserClickedBar bar = new UserClickedBar();
            ExNavigationPanel search = new ExNavigationPanel { Name = "exNavigationPanelSearch", Text = "Search" };
            ExNavigationPanel explore = new ExNavigationPanel { Name = "exNavigationPanelExplore", Text = "Explore" };
            bar.Controls.Add(search);
            bar.Controls.Add(explore);
            bar.PanelsVisible = 2;
            bar.SelectedPanel = explore;
            bar.Size = new Size(175, 480);
            using (Form form = new Form())
            {
                form.Controls.Add(bar);
                form.Show();
                string strSelectedOnClick = null;
                bool bShownOnClick = false;
                // Reads the selection inside the Click event itself, so the asserts check the
                // order of the steps and not just the final state.
                bar.Click += (s, e) =>
                {
                    strSelectedOnClick = bar.SelectedPanel.Name;
                    bShownOnClick = bar.SelectedPanel.Visible;
                };

                // The buttons sit above the 32-pixel footer, Search first.
                bar.LeftClick(new Point(80, 480 - 32 - 64 + 16));

                Assert.Equal("exNavigationPanelSearch", strSelectedOnClick);
                Assert.True(bShownOnClick);
                // The panel that was selected before must be hidden once Search is chosen.
                Assert.False(explore.Visible);
            }
        }
    }
}
