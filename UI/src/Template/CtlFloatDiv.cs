/*
 * Shows a report case's file attachments in a grid and lets the user add, edit, delete, download
 * and open them. ShowAttachments stores the case in Tag and calls RefreshData. RefreshData reloads
 * the rows through EntityUtilites and enables toolbar buttons only for the case's filler or the
 * report's creator. Each row's Tag holds an object array laid out as id, name, size and type; the
 * toolbar and double-click handlers read the id from it to fetch the full FileDetail. Every
 * handler that changes stored data calls RefreshData afterwards, so the grid and the count label
 * match storage. Opening an attachment writes a temporary copy under the application folder.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Windows.Forms;
using DAL.Entity;
using Utilities;
using UI.Properties;
using DAL;
using UI.Framework;
using System.IO;


namespace UI.Template
{
    public partial class CtlFloatDiv : UserControl
    {
        public RepCas dataGridRowTag;

        public CtlFloatDiv()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because colIcon is created there.
            this.colIcon.Width = 33;
        }

        /// <summary>
        /// The argument must be a RepCas: RefreshData reads Tag with "as" and then uses the result
        /// without a null check. Repeated calls rebind the control to the new case and reload it.
        /// </summary>
        public void ShowAttachments(object Repcase)
        {
            if (!this.Visible) this.Visible = true;
            this.Tag = Repcase;
            RefreshData();
        }
        //获取附件数据
        private void RefreshData()
        {
            // Clearing first makes a reload replace the rows instead of appending to them.
            this.dgvAttachments.Rows.Clear();

            RepCas repcase = this.Tag as RepCas;
            // Unboxing needs the stored global value to be an int; a null or another type throws
            // here.
            int curruntUserId = (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID);
            EntityUtilites eu = EntityUtilites.getInstance();

            // Only the user who filled the case or the creator of its report may change
            // attachments. For example, with DbFillUser 5, creator 9 and current user 9, enabled
            // is true; with current user 7 it is false.
            bool enabled = repcase.DbFillUser == curruntUserId || curruntUserId == repcase.repTmp.report.DbCreater;
            // Adding depends only on these rights; the other three buttons also need at least one
            // attachment.
            this.tsbAddAttach.Enabled = enabled;
            IList attachments = eu.GetFileAttachmentsByRepCaseId(repcase.Id);
            if (attachments != null && attachments.Count > 0)
            {
                this.tsbEditAttach.Enabled = enabled;
                this.tsbDeleteAttach.Enabled = enabled;
                this.tsbDownload.Enabled = enabled;

                this.tsLabel.Text = string.Format("共有 {0} 个附件", attachments.Count);
                // All blank rows are added at once and then filled by index, so row i always pairs
                // with attachments[i].
                this.dgvAttachments.Rows.Add(attachments.Count);

                for (int i = 0; i < dgvAttachments.Rows.Count; i++)
                {
                    var row = dgvAttachments.Rows[i];
                    // The raw array is kept on the row so the handlers can read the id and name
                    // later without another query.
                    row.Tag = attachments[i];

                    object[] objs = (object[])attachments[i];

                    string name = objs[1].ToString();
                    // Element 2 must be a boxed int for this cast; element 3 is the extension
                    // string that picks the icon.
                    string fileSize = FormatFileSize((int)objs[2]);
                    string filetype = objs[3].ToString();

                    FillImageCell(row.Cells[this.colIcon.Index], filetype);
                    // The same two-line name and size tooltip goes on all three cells, so hovering
                    // anywhere on a row shows it.
                    row.Cells[this.colIcon.Index].ToolTipText = string.Format("{0}\r\n{1}", name, fileSize);
                    row.Cells[this.colFilename.Index].Value = name;
                    row.Cells[this.colFilename.Index].ToolTipText = string.Format("{0}\r\n{1}", name, fileSize);
                    row.Cells[this.colFilesize.Index].Value = fileSize;
                    row.Cells[this.colFilesize.Index].ToolTipText = string.Format("{0}\r\n{1}", name, fileSize);
                }
            }
            else
            {
                // With no attachments there is nothing to select, so these buttons are off
                // whatever the user's rights.
                this.tsbEditAttach.Enabled = false;
                this.tsbDeleteAttach.Enabled = false;
                this.tsbDownload.Enabled = false;
                this.tsLabel.Text = "共有 0 个附件";
            }
            // Pending window messages are processed so the grid repaints before control returns to
            // the caller.
            Application.DoEvents();
        }
        //根据文件类型设置图标
        private void FillImageCell(DataGridViewCell cell, string fileType)
        {
            // The match is exact and case-sensitive and expects a leading dot, so ".PDF" or "pdf"
            // falls to the default icon.
            switch (fileType)
            {
                case ".txt":
                    cell.Value = Resources.Text;
                    break;
                case ".xml":
                    cell.Value = Resources.Text;
                    break;
                case ".c":
                    cell.Value = Resources.Text;
                    break;
                case ".h":
                    cell.Value = Resources.Text;
                    break;
                case ".cpp":
                    cell.Value = Resources.Text;
                    break;
                case ".cs":
                    cell.Value = Resources.Text;
                    break;
                case ".gif":
                    cell.Value = Resources.Image;
                    break;
                case ".jpg":
                    cell.Value = Resources.Image;
                    break;
                case ".jpeg":
                    cell.Value = Resources.Image;
                    break;
                case ".png":
                    cell.Value = Resources.Image;
                    break;
                case ".ico":
                    cell.Value = Resources.Image;
                    break;
                case ".psd":
                    cell.Value = Resources.Image;
                    break;
                case ".mp3":
                    cell.Value = Resources.Sound;
                    break;
                case ".wav":
                    cell.Value = Resources.Sound;
                    break;
                case ".ra":
                    cell.Value = Resources.Sound;
                    break;
                case ".ram":
                    cell.Value = Resources.Sound;
                    break;
                case ".au":
                    cell.Value = Resources.Sound;
                    break;
                case ".aiff":
                    cell.Value = Resources.Sound;
                    break;
                case ".rm":
                    cell.Value = Resources.Movie;
                    break;
                case ".rmvb":
                    cell.Value = Resources.Movie;
                    break;
                case ".avi":
                    cell.Value = Resources.Movie;
                    break;
                case ".mpg":
                    cell.Value = Resources.Movie;
                    break;
                case ".mpeg":
                    cell.Value = Resources.Movie;
                    break;
                case ".mov":
                    cell.Value = Resources.Movie;
                    break;
                case ".qt":
                    cell.Value = Resources.Movie;
                    break;
                case ".mp4":
                    cell.Value = Resources.Movie;
                    break;
                case ".html":
                    cell.Value = Resources.Html;
                    break;
                case ".htm":
                    cell.Value = Resources.Html;
                    break;
                case ".mht":
                    cell.Value = Resources.Html;
                    break;
                case ".php":
                    cell.Value = Resources.Html;
                    break;
                case ".asp":
                    cell.Value = Resources.Html;
                    break;
                case ".jsp":
                    cell.Value = Resources.Html;
                    break;
                case ".xls":
                    cell.Value = Resources.Excel;
                    break;
                case ".xlsx":
                    cell.Value = Resources.Excel;
                    break;
                case ".doc":
                    cell.Value = Resources.Word;
                    break;
                case ".pdf":
                    cell.Value = Resources.Pdf;
                    break;
                case ".swf":
                    cell.Value = Resources.Flash;
                    break;
                case ".chm":
                    cell.Value = Resources.Help;
                    break;
                case ".rar":
                    cell.Value = Resources.Rar;
                    break;
                case ".zip":
                    cell.Value = Resources.Rar;
                    break;
                case ".cab":
                    cell.Value = Resources.Rar;
                    break;
                case ".arj":
                    cell.Value = Resources.Rar;
                    break;
                case ".lzh":
                    cell.Value = Resources.Rar;
                    break;
                case ".7z":
                    cell.Value = Resources.Rar;
                    break;
                case ".tar":
                    cell.Value = Resources.Rar;
                    break;
                case ".gzip":
                    cell.Value = Resources.Rar;
                    break;
                case ".uue":
                    cell.Value = Resources.Rar;
                    break;
                case ".bz2":
                    cell.Value = Resources.Rar;
                    break;
                case ".z":
                    cell.Value = Resources.Rar;
                    break;
                case ".iso":
                    cell.Value = Resources.Iso;
                    break;
                case ".ace":
                    cell.Value = Resources.Iso;
                    break;
                default:
                    cell.Value = Resources.Default;
                    break;
            }
        }

        /// <summary>
        /// The path is built inside a TempExcelFile folder beside the executable, and the folder is
        /// created if needed. Path.GetFileName strips any directory part, so "..\x.doc" becomes
        /// "x.doc". The prefix check throws when the result does not lie strictly inside the
        /// folder. A null or empty name resolves to the folder itself, which has no trailing
        /// separator, so it also throws.
        /// </summary>
        private static string GetTempFilePath(string fileName)
        {
            string baseDir = Path.GetFullPath(Path.Combine(Application.StartupPath, "TempExcelFile"));
            Directory.CreateDirectory(baseDir);
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, Path.GetFileName(fileName ?? string.Empty)));
            if (!fullPath.StartsWith(baseDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("附件文件名无效");
            }
            return fullPath;
        }

        /// <summary>
        /// The thresholds are binary: 512 gives "512 B", 1536 gives "1.50 KB" and 3145728 gives
        /// "3.00 MB". N2 formatting uses the current culture's group and decimal separators.
        /// Negative values take the first branch.
        /// </summary>
        public static string FormatFileSize(int fileSize)
        {
            if (fileSize < 1024)
            {
                return string.Format("{0} B", fileSize);
            }
            else if (fileSize < (1024 * 1024))
            {
                float t = (float)fileSize / 1024;
                return string.Format("{0:N2} KB", t);
            }
            else
            {
                float t = (float)fileSize / (1024 * 1024);
                return string.Format("{0:N2} MB", t);
            }
        }

        private void tsbExit_Click(object sender, EventArgs e)
        {
            // The control is only hidden, not disposed, so a later ShowAttachments call can show
            // it again.
            this.Visible = false;
        }
        //下载附件
        private void tsbDownload_Click(object sender, EventArgs e)
        {
            // Downloading works on exactly one selected row; with none or several it does nothing.
            if (this.dgvAttachments.SelectedRows.Count != 1) return;

            object[] objs = (object[])this.dgvAttachments.SelectedRows[0].Tag;

            EntityUtilites eu = EntityUtilites.getInstance();
            // The row holds only summary fields, so the full record, including its bytes, is
            // fetched by the id in element 0.
            FileDetail fd = eu.GetAttachmentById((int)objs[0]);

            FileDialog fileDialog = new SaveFileDialog();
            // The first filter entry uses the stored type as both its label and its pattern; the
            // second entry is all files.
            fileDialog.Filter = string.Format("{0}|{1}|所有文件(*.*)|*.*", fd.Filetype, fd.Filetype);
            fileDialog.FilterIndex = 1;
            if (DialogResult.OK != fileDialog.ShowDialog(this.FindForm()))
            {
                return;
            }
            else
            {
                try
                {
                    // FileMode.Create overwrites an existing file at the chosen path.
                    using (FileStream fs = new FileStream(fileDialog.FileName, FileMode.Create))
                    {
                        fs.Write(fd.Filecontent, 0, fd.Filecontent.Length);
                    }
                }
                catch (Exception m)
                {
                    // Write failures such as access denied are reported to the user instead of
                    // propagating.
                    MessageBox.Show(m.Message);
                }
            }
        }
        //删除附件
        private void tsbDeleteAttach_Click(object sender, EventArgs e)
        {
            // Unlike edit and download, deleting accepts several selected rows at once.
            if (this.dgvAttachments.SelectedRows.Count == 0) return;
            DialogResult result = MessageBox.Show("您确定要删除所选择的附件吗？", "提醒", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (result != DialogResult.OK) return;

            RepCas repcase = this.Tag as RepCas;

            ArrayList list = new ArrayList();
            foreach (DataGridViewRow row in this.dgvAttachments.SelectedRows)
            {
                list.Add(row.Tag);
            }
            try
            {
                EntityUtilites eu = EntityUtilites.getInstance();
                // If the removal throws, the refresh and the temporary-file cleanup are both
                // skipped and the error is shown.
                eu.RemoveMultiAttach(list, repcase);
                RefreshData();

                //删除临时存储的文件
                for (int i = 0; i < list.Count; i++)
                {
                    object[] obj = (object[])list[i];
                    // The list still holds the arrays captured before the refresh, so it stays
                    // valid after the rows are cleared. File.Delete does not throw when the file
                    // is absent, but GetTempFilePath throws on an empty name.
                    string filepath = GetTempFilePath((string)obj[1]);
                    File.Delete(filepath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("删除附件时出错：" + ex.Message);
            }
        }
        //编辑附件，即修改附件摘要
        private void tsbEditAttach_Click(object sender, EventArgs e)
        {
            // Editing needs exactly one selected row.
            if (this.dgvAttachments.SelectedRows.Count != 1) return;
            object[] objs = (object[])this.dgvAttachments.SelectedRows[0].Tag;

            EntityUtilites eu = EntityUtilites.getInstance();
            FileDetail fd = eu.GetAttachmentById((int)objs[0]);
            // If no record matches the id, the handler returns without a message.
            if (null == fd) return;

            // The edited values are read back from frm.FileDetail and saved only when the dialog
            // returns OK.
            frmFileDetail frm = new frmFileDetail(fd);
            if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
            {
                try
                {
                    EntityUtilites eu1 = EntityUtilites.getInstance();
                    eu1.UpdateFileDetail(frm.FileDetail);
                    RefreshData();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("保存附件信息时出错：" + ex.Message);
                }
            }
        }
        //添加附件
        private void tsbAddAttach_Click(object sender, EventArgs e)
        {
            try
            {
                // The case is read before the dialog opens and is attached to the new FileDetail
                // as its owner.
                RepCas repcase = this.Tag as RepCas;
                int currentUserId = (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID);
                FileDialog openFileDialog = new OpenFileDialog();
                (openFileDialog as OpenFileDialog).SupportMultiDottedExtensions = true;
                openFileDialog.Filter = "所有文件(*.*)|*.*";
                openFileDialog.FilterIndex = 0;
                if (openFileDialog.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    using (FileStream fs = new FileStream(openFileDialog.FileName,FileMode.Open))
                    {
                        byte[] fileData = new byte[fs.Length];
                        // The whole file is read into one array sized to the stream length, so
                        // files over int range cannot be loaded this way.
                        fs.Read(fileData, 0, (int)fs.Length);
                        // Path.GetExtension keeps the dot and only the last part, so "a.tar.gz"
                        // stores ".gz"; this value later picks the row icon. The summary starts
                        // empty and the current time and user are recorded.
                        FileDetail fileDetail = new FileDetail(Path.GetFileName(openFileDialog.FileName), Path.GetExtension(openFileDialog.FileName),
                            fileData.Length, fileData, string.Empty, DateTime.Now, currentUserId, repcase);
                        EntityUtilites eu = EntityUtilites.getInstance();
                        eu.SaveAttachment(fileDetail);
                    }
                    // The refresh runs after the stream is closed; cancelling the dialog skips
                    // both the save and the refresh.
                    RefreshData();
                }

            }
            catch (Exception ex)
            {
                // Read, save and dialog errors all end here with the message shown.
                MessageBox.Show("添加附件时出错:" + ex.Message);
            }
        }
        /// <summary>
        /// 打开附件（双击）
        /// </summary>
        private void dgvAttachments_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Double-clicking the header gives RowIndex -1, so this indexer throws and the
                // outer catch handles it.
                object[] objs = (object[])this.dgvAttachments.Rows[e.RowIndex].Tag;

                EntityUtilites eu = EntityUtilites.getInstance();
                FileDetail fd = eu.GetAttachmentById((int)objs[0]);

                // 创建本地临时文件
                string downPath = GetTempFilePath(string.Format("attach_{0}_{1}", fd.Id, Path.GetFileName(fd.Filename)));
                // The "attach_{id}_" prefix keeps attachments with the same file name apart, for
                // example id 12 and "a.pdf" give "attach_12_a.pdf".
                using (FileStream fs = new FileStream(downPath, FileMode.Create))
                {
                    fs.Write(fd.Filecontent, 0, fd.Filecontent.Length);
                }

                // 启动默认程序打开临时文件
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo = new System.Diagnostics.ProcessStartInfo(downPath);
                // Exited is raised only when EnableRaisingEvents is true; without it the temporary
                // copy would never be removed.
                process.EnableRaisingEvents = true;
                // The handler captures downPath and runs after the launched process ends. An
                // IOException, for example from a file that is still locked, is ignored and leaves
                // the copy in place.
                process.Exited += delegate(object s, EventArgs a)
                {
                    //删除临时文件
                    try
                    {
                        File.Delete(downPath);
                    }
                    catch (IOException)
                    {
                    }
                };
                // Any failure from here back to the row lookup is caught by the empty outer
                // handler, so the user sees nothing.
                process.Start();
            }
            catch (Exception)
            {

            }
        }
    }
}
