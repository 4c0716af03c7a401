/*
 * Fills the confirmation list shown before a backup: one row per file to copy, then one 削除 row per
 * entry of secondList, and last a label with the mode and the total row count. The label is set
 * after both loops so that its count includes the deletions. The form decides nothing itself; the
 * DialogResult values on its two buttons are what ShowDialog hands back to the caller.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace FileSketcheR
{
    /// <summary>
    /// バックアップの前に、これから行うコピーと削除を一覧で見せる画面
    /// OKで続行(DialogResult.OK)、キャンセルか閉じるボタンで中止(DialogResult.Cancel)
    /// </summary>
    public class PreviewList : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        /// <summary>
        /// プレビュー画面の作成
        /// </summary>
        /// <param name="backupList">コピーするBackupinfoのリスト</param>
        /// <param name="secondList">ミラーリングで削除するMirroringinfo、世代管理で削除するパス、それ以外はnull</param>
        /// <param name="mode">バックアップのモード</param>
        public PreviewList(ArrayList backupList, ArrayList secondList, string mode)
        {
            InitializeComponent();

            //コピーするファイル
            foreach (Backupinfo info in backupList)
            {
                // BackupFlag 1 is shown as 新規, and any other value is shown as 変更.
                listView1.Items.Add(new ListViewItem(new string[] { info.BackupFlag == 1 ? "新規" : "変更", info.FromPath, info.ToPath }));
            }

            //削除するファイル
            if (secondList != null)
            {
                foreach (object item in secondList)
                {
                    // Outside ミラーリング each entry is cast to string, so an entry of any other type
                    // throws InvalidCastException here.
                    string path = (mode == "ミラーリング") ? ((Mirroringinfo)item).Path : (string)item;
                    listView1.Items.Add(new ListViewItem(new string[] { "削除", "", path }));
                }
            }

            // For example, 世代管理 with 2 copies and 1 deletion gives "世代管理 : 3件の処理を行います。よろしいですか？".
            label1.Text = mode + " : " + listView1.Items.Count + "件の処理を行います。よろしいですか？";
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(12, 30);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(560, 290);
            this.listView1.TabIndex = 0;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.columnHeader1.Text = "処理";
            this.columnHeader1.Width = 50;
            this.columnHeader2.Text = "バックアップ元";
            this.columnHeader2.Width = 250;
            this.columnHeader3.Text = "バックアップ先";
            this.columnHeader3.Width = 250;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(416, 328);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(497, 328);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "キャンセル";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // PreviewList
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label1);
            this.Icon = Properties.Resources.Icon_FileSketcheR;
            this.Name = "PreviewList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
