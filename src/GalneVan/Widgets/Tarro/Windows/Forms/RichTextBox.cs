namespace Tarro.Windows.Forms
{
    /// <summary>
    /// The rich text box the preview views show header and MIME text in; it is the Windows Forms
    /// rich text box, kept under its own name for those views.
    /// </summary>
    public class RichTextBox : System.Windows.Forms.RichTextBox
    {
    }
}
