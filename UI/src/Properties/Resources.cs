// The art is a blank placeholder: every image below is a transparent 16x16 bitmap made in code.
using System.Drawing;

namespace UI.Properties
{
    /// <summary>
    /// CtlFloatDiv的工具栏和附件类型图标
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Creates a new 16x16 bitmap on every call, so each property access below returns a
        /// separate Bitmap that belongs to the caller.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Every icon, whatever its name, comes from Blank, so all of them are the same size and
        /// content, and no value is cached between accesses.
        /// </summary>
        internal static Bitmap AddAttach => Blank();
        internal static Bitmap Close => Blank();
        internal static Bitmap Default => Blank();
        internal static Bitmap DeleteAttach => Blank();
        internal static Bitmap DownAttach => Blank();
        internal static Bitmap EditAttach => Blank();
        internal static Bitmap Excel => Blank();
        internal static Bitmap Flash => Blank();
        internal static Bitmap Help => Blank();
        internal static Bitmap Html => Blank();
        internal static Bitmap Image => Blank();
        internal static Bitmap Iso => Blank();
        internal static Bitmap Movie => Blank();
        internal static Bitmap Pdf => Blank();
        internal static Bitmap Rar => Blank();
        internal static Bitmap Sound => Blank();
        internal static Bitmap Text => Blank();
        internal static Bitmap Word => Blank();
    }
}
