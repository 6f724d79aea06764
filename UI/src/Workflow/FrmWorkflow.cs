/*
 * Edits a template's approval workflow as an ordered list of steps, each with a name, a department
 * and a role. LoadWorkflow fetches the stored workflow template by template ID and rebuilds the
 * grid in the order given by the Step elements of its XML markup, matching each element to a task
 * by ActivityGuid. Each grid row keeps its ActivityTask in the row Tag, and each department or
 * role cell keeps its entity in the cell Tag; the two combo boxes edit the Tags of the current
 * row. btnSave_Click turns the rows back into tasks and jobs, rewrites the markup in grid order
 * and saves the workflow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BO.Template;
using DAL;
using DAL.Entity;
using Utilities;

namespace UI.Workflow
{
    /// <summary>
    /// 工作流设计：模板的审批流程是一串依次执行的步骤，每步一个名称和一个岗位（部门+角色）。
    /// 保存为模板的流程模板（Id为模板ID"报表ID.版本号"），步骤按顺序写在流程标记中。
    /// </summary>
    public class FrmWorkflow : Form
    {
        private EntityUtilites m_oEntityUtilites = EntityUtilites.getInstance();
        private string m_strTemplateID;
        /// <summary>
        /// Null until LoadWorkflow finds a stored workflow; btnSave_Click creates one on the first
        /// save.
        /// </summary>
        private WorkflowTemplate m_oWorkflow;
        private TextBox txtName;
        private DataGridView dgvSteps;
        private ComboBox cboDept;
        private ComboBox cboRole;

        public FrmWorkflow()
        {
            this.Text = "工作流设计";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(560, 340);
            txtName = new TextBox { Location = new Point(85, 12), Width = 370 };
            dgvSteps = new DataGridView { Location = new Point(12, 42), Size = new Size(443, 250), AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            dgvSteps.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "步骤名称", MaxInputLength = 50, Width = 160 });
            // 岗位列只显示名称，部门、角色本身放在单元格的Tag中，由下面的下拉框选择
            dgvSteps.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "部门", ReadOnly = true, Width = 140 });
            dgvSteps.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "角色", ReadOnly = true, Width = 140 });
            dgvSteps.CurrentCellChanged += new EventHandler(dgvSteps_CurrentCellChanged);
            cboDept = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "DbFullName", Location = new Point(55, 305), Width = 170, Enabled = false };
            cboRole = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "DbroleName", Location = new Point(285, 305), Width = 170, Enabled = false };
            // Both lists are filled once, when the form is built; the returned collections are
            // copied into object arrays for AddRange.
            cboDept.Items.AddRange(new ArrayList(m_oEntityUtilites.getDepartment(null)).ToArray());
            cboRole.Items.AddRange(new ArrayList(m_oEntityUtilites.getRoles()).ToArray());
            cboDept.SelectionChangeCommitted += new EventHandler(cboJob_SelectionChangeCommitted);
            cboRole.SelectionChangeCommitted += new EventHandler(cboJob_SelectionChangeCommitted);
            this.Controls.Add(new Label { Text = "流程名称：", Location = new Point(12, 15), AutoSize = true });
            this.Controls.Add(new Label { Text = "部门：", Location = new Point(12, 308), AutoSize = true });
            this.Controls.Add(new Label { Text = "角色：", Location = new Point(242, 308), AutoSize = true });
            this.Controls.AddRange(new Control[] { txtName, dgvSteps, cboDept, cboRole });

            string[] texts = { "添加(&A)", "删除(&D)", "上移(&U)", "下移(&N)", "保存(&S)", "取消(&C)" };
            // The null entry marks the last button, which becomes the Cancel button instead of
            // getting a click handler.
            EventHandler[] handlers = { btnAdd_Click, btnRemove_Click, btnUp_Click, btnDown_Click, btnSave_Click, null };
            for (int i = 0; i < texts.Length; i++)
            {
                // Buttons are stacked 32 pixels apart, and the last two get 20 extra pixels; for
                // example, i = 3 gives y = 138 and i = 4 gives y = 190.
                Button btn = new Button { Text = texts[i], Location = new Point(470, 42 + i * 32 + (i >= 4 ? 20 : 0)) };
                if (handlers[i] != null)
                    btn.Click += handlers[i];
                else
                {
                    btn.DialogResult = DialogResult.Cancel;
                    this.CancelButton = btn;
                }
                this.Controls.Add(btn);
            }
        }

        /// <summary>
        /// 显示模板已有的流程（没有时为空流程，名称取模板名称）
        /// </summary>
        public void LoadWorkflow(ExcelTemplate template)
        {
            m_strTemplateID = template.TemplateID;
            this.Text = "工作流设计 - " + template.TemplateNo + " " + template.TemplateName;
            // Returns null when the template has no workflow yet; the form then starts with no
            // steps and uses the template name as the workflow name.
            m_oWorkflow = m_oEntityUtilites.GetWorkflowTemplate(m_strTemplateID);
            if (m_oWorkflow == null)
            {
                txtName.Text = template.TemplateName;
                return;
            }
            txtName.Text = m_oWorkflow.WorkflowName;
            XmlDocument doc = new XmlDocument();
            // The markup is UTF-8 XML in the form btnSave_Click writes; a malformed ActivityGuid
            // attribute makes the Guid constructor below throw.
            doc.Load(new MemoryStream(m_oWorkflow.WorkflowMarkup));
            // 步骤的顺序是流程标记中带ActivityGuid属性的元素的顺序
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                XmlElement step = node as XmlElement;
                if (step == null || !step.HasAttribute("ActivityGuid"))
                    continue;
                foreach (ActivityTask task in m_oWorkflow.ActivityTasks)
                {
                    // Only tasks whose Guid appears in the markup get a row, so the row order
                    // follows the markup rather than the order of the ActivityTasks collection.
                    if (task.ActivityGuid != new Guid(step.GetAttribute("ActivityGuid")))
                        continue;
                    int i = dgvSteps.Rows.Add(task.TaskName);
                    dgvSteps.Rows[i].Tag = task;
                    // Only the first job of a task is shown and edited; a task with no job gets
                    // empty department and role cells, and Save will then require both to be
                    // chosen.
                    if (task.ActivityJobs.Count > 0)
                    {
                        ActivityJob job = (ActivityJob)task.ActivityJobs[0];
                        SetJobCell(dgvSteps.Rows[i].Cells[1], job.Department, job.Department.DbFullName);
                        SetJobCell(dgvSteps.Rows[i].Cells[2], job.Role, job.Role.DbroleName);
                    }
                }
            }
        }

        private void SetJobCell(DataGridViewCell cell, object oValue, string strName)
        {
            cell.Tag = oValue;
            cell.Value = strName;
        }

        /// <summary>
        /// 下拉框显示当前步骤的部门、角色
        /// </summary>
        private void dgvSteps_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvSteps.CurrentRow;
            // The combo boxes are enabled only while a row is current, which is what lets
            // cboJob_SelectionChangeCommitted use CurrentRow without a null check.
            cboDept.Enabled = cboRole.Enabled = row != null;
            // When there is no current row, setting SelectedItem to null clears the selection.
            cboDept.SelectedItem = row == null ? null : row.Cells[1].Tag;
            cboRole.SelectedItem = row == null ? null : row.Cells[2].Tag;
        }

        private void cboJob_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cbo = (ComboBox)sender;
            // The sender decides the column: department goes to cell 1 and role to cell 2. The
            // cell's Tag gets the entity and its Value gets the text the combo box displays for
            // it.
            SetJobCell(dgvSteps.CurrentRow.Cells[cbo == cboDept ? 1 : 2], cbo.SelectedItem, cbo.GetItemText(cbo.SelectedItem));
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The default name counts rows before adding, so with two rows the new one is named
            // "步骤3". A new row has no Tag; its task is created on save.
            int i = dgvSteps.Rows.Add("步骤" + (dgvSteps.Rows.Count + 1));
            dgvSteps.CurrentCell = dgvSteps.Rows[i].Cells[0];
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (dgvSteps.CurrentRow != null)
                dgvSteps.Rows.Remove(dgvSteps.CurrentRow);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveCurrentRow(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveCurrentRow(1);
        }

        private void MoveCurrentRow(int iOffset)
        {
            if (dgvSteps.CurrentRow == null)
                return;
            // The target index is checked against the row count before removal, so the first row
            // cannot move up and the last cannot move down.
            int i = dgvSteps.CurrentRow.Index + iOffset;
            if (i < 0 || i >= dgvSteps.Rows.Count)
                return;
            DataGridViewRow row = dgvSteps.CurrentRow;
            // The same row object is removed and reinserted, so its task Tag and the cell Tags
            // move with it. For example, moving row 2 up removes it and inserts it at index 1.
            dgvSteps.Rows.Remove(row);
            dgvSteps.Rows.Insert(i, row);
            dgvSteps.CurrentCell = row.Cells[0];
        }

        /// <summary>
        /// 保存流程模板、各步骤的任务及其岗位；去掉的步骤连同其岗位从库中删除
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // EndEdit commits any cell still being edited, so a name typed but not yet confirmed
            // is included in the check below.
            dgvSteps.EndEdit();
            foreach (DataGridViewRow row in dgvSteps.Rows)
            {
                // A step needs a non-empty name and both a department and a role; if any row fails
                // this check, nothing is saved and the dialog stays open.
                if (string.IsNullOrEmpty(row.Cells[0].Value as string) || row.Cells[1].Tag == null || row.Cells[2].Tag == null)
                {
                    MessageBox.Show(this, "每个步骤都要填写名称并选择部门和角色", "提示消息");
                    return;
                }
            }
            if (m_oWorkflow == null)
            {
                m_oWorkflow = new WorkflowTemplate();
                m_oWorkflow.Id = m_strTemplateID;
            }
            // Rows that have a task Tag are the steps that already exist; any task of the workflow
            // not among them belongs to a row that was deleted.
            List<ActivityTask> listTask = new List<ActivityTask>();
            foreach (DataGridViewRow row in dgvSteps.Rows)
                if (row.Tag != null)
                    listTask.Add((ActivityTask)row.Tag);
            // 先从流程模板的任务列表中拿掉，级联保存时才不会把删掉的任务又存回去
            foreach (ActivityTask task in new ArrayList(m_oWorkflow.ActivityTasks))
            {
                // The loop runs over an ArrayList copy, so RemoveActivityTask can change the
                // workflow's task list during the loop. Each removed task is taken off the
                // workflow and also deleted from the database.
                if (!listTask.Contains(task))
                {
                    m_oWorkflow.RemoveActivityTask(task);
                    m_oEntityUtilites.RemoveActivityTask(task);
                }
            }

            // The markup is rebuilt from scratch: a Workflow root element with one Step element
            // per row in grid order, which is the order LoadWorkflow reads back.
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Workflow"));
            foreach (DataGridViewRow row in dgvSteps.Rows)
            {
                ActivityTask task = row.Tag as ActivityTask;
                if (task == null)
                {
                    task = new ActivityTask();
                    task.ActivityGuid = Guid.NewGuid();
                    m_oWorkflow.AddActivityTask(task);
                    row.Tag = task;
                }
                // Each task carries exactly one job used here; a new task gets an empty job, which
                // is then filled from the row's cells.
                if (task.ActivityJobs.Count == 0)
                    task.AddActivityJob(new ActivityJob());
                task.TaskName = (string)row.Cells[0].Value;
                ActivityJob job = (ActivityJob)task.ActivityJobs[0];
                job.Department = (Department)row.Cells[1].Tag;
                job.Role = (Role)row.Cells[2].Tag;
                XmlElement step = doc.CreateElement("Step");
                step.SetAttribute("ActivityGuid", task.ActivityGuid.ToString());
                doc.DocumentElement.AppendChild(step);
            }
            m_oWorkflow.WorkflowName = txtName.Text;
            m_oWorkflow.IsValidated = true;
            // The current user ID must have been stored in GlobalVariable before saving; unboxing
            // a missing (null) value to int throws.
            m_oWorkflow.CreatedBy = (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID);
            m_oWorkflow.CreatedOn = DateTime.Now;
            m_oWorkflow.WorkflowMarkup = Encoding.UTF8.GetBytes(doc.OuterXml);
            // Every row has a task Tag after the loop above, so the first row's task is the first
            // activity; with no rows, Guid.Empty is stored.
            m_oWorkflow.FirstActivityGuid = dgvSteps.Rows.Count > 0 ? ((ActivityTask)dgvSteps.Rows[0].Tag).ActivityGuid : Guid.Empty;
            m_oEntityUtilites.SaveOrUpdateEntity<WorkflowTemplate>(m_oWorkflow);
            this.DialogResult = DialogResult.OK;
        }
    }
}
