namespace CoreDataTree.UI.MailPreview
{
    /// <summary>
    /// Base of the objects shown in a property grid whose texts follow the user's language. It
    /// adds nothing of its own: the grid shows the public properties of the derived class with the
    /// category and read-only attributes they carry.
    /// </summary>
    public class GlobalizedObject
    {
    }
}
