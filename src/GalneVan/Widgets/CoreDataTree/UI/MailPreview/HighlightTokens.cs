using System;
using System.Drawing;
using System.Windows.Forms;

namespace CoreDataTree.UI.MailPreview
{
    /// <summary>
    /// A search hit to mark in the preview: every occurrence of the token text is shown on the
    /// highlight colour.
    /// </summary>
    public class HighlightTokens
    {
        public string Token;

        public Color HighlightColor = Color.Yellow;

        public HighlightTokens(string p_token, Color p_highlightColor)
        {
            Token = p_token;
            HighlightColor = p_highlightColor;
        }

        /// <summary>
        /// Marks every occurrence of each token in the box's text, ignoring case.
        /// </summary>
        public static void HighlightIn(RichTextBox p_box, HighlightTokens[] p_tokens)
        {
            if (null == p_tokens)
            {
                return;
            }
            foreach (HighlightTokens token in p_tokens)
            {
                if (null == token || string.IsNullOrEmpty(token.Token))
                {
                    continue;
                }
                int start = p_box.Text.IndexOf(token.Token, StringComparison.OrdinalIgnoreCase);
                while (start >= 0)
                {
                    p_box.Select(start, token.Token.Length);
                    p_box.SelectionBackColor = token.HighlightColor;
                    start = p_box.Text.IndexOf(token.Token, start + token.Token.Length, StringComparison.OrdinalIgnoreCase);
                }
            }
            p_box.Select(0, 0);
        }
    }
}
