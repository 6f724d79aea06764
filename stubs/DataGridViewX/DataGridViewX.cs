// Stand-in for the outside DevComponents DotNetBar library, written from how this project's forms call it:
// the forms only create DataGridViewX and use ordinary DataGridView members on it. Their
// "using DevComponents.DotNetBar;" lines compile as is: that namespace exists as the parent of .Controls.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>A plain DataGridView under the DotNetBar name.</summary>
    [ToolboxItem(true)]
    public class DataGridViewX : DataGridView
    {
    }
}
