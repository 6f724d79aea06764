/*
 * Lists the names of every data table in the data dictionary, sorted alphabetically, and returns
 * the template data table loaded for the name the user picks. ShowEditDialog fills the list,
 * preselects the given name and shows the form modally. It then loads the chosen table through
 * TemplateMan.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using BO.Template;
using DAL;
using DAL.Entity;

namespace UI.Template
{
    /// <summary>
    /// 从数据字典的数据表中选择一个（回写公式的目的表）
    /// </summary>
    public class frmSelectTemplateDataTable : Form
    {
        private ListBox lstDataTable;

        public frmSelectTemplateDataTable()
        {
            this.Text = "选择数据表";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(260, 300);
            lstDataTable = new ListBox { Name = "lstDataTable", Location = new Point(12, 12), Size = new Size(236, 244), Sorted = true };
            Button btnOk = new Button { Name = "btnOk", Text = "确定(&O)", Location = new Point(92, 266), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Name = "btnCancel", Text = "取消(&C)", Location = new Point(173, 266), DialogResult = DialogResult.Cancel };
            // Double-clicking a name presses OK, and OK's DialogResult closes the form with OK.
            lstDataTable.DoubleClick += delegate { btnOk.PerformClick(); };
            this.Controls.AddRange(new Control[] { lstDataTable, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// 选中strTableName显示，返回选中的数据表；取消或未选时为null
        /// </summary>
        internal TemplateDataTable ShowEditDialog(string strTableName)
        {
            IList ilTables = EntityUtilites.getInstance().getAllDataTables();
            if (ilTables != null)
            {
                // Each entry must be a DataTables entity, and only its DbDTName goes into the
                // list; a null result from getAllDataTables leaves the list empty.
                foreach (DataTables oTable in ilTables)
                    lstDataTable.Items.Add(oTable.DbDTName);
            }
            // If strTableName is null or not among the listed names, nothing is preselected.
            lstDataTable.SelectedItem = strTableName;
            // Cancel, Esc, closing the window, or OK with nothing selected all return null without
            // loading anything.
            if (ShowDialog() != DialogResult.OK || lstDataTable.SelectedItem == null)
                return null;
            return TemplateMan.getInstance().LoadTemplateDataTable((string)lstDataTable.SelectedItem);
        }
    }
}
