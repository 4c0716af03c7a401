namespace FileSketcheR
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataSet1 = new FileSketcheR.DataSet1();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.アイテム名Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.モードColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.バックアップ元Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.バックアップ先Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.自動バックアップColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.自動バックアップ単位Column = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.自動バックアップ間隔Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.自動バックアップ時刻Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.自動バックアップ次回Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.プレビューColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.結果画面Column = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.テーマアイコンColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.テーマカラーColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.除外パスColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.履歴Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.世代バックアップ数Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.バックアップ元ネットワーク認証Column = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.バックアップ元ネットワーク認証ユーザー名Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.バックアップ元ネットワーク認証パスワードColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.バックアップ先ネットワーク認証Column = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.バックアップ先ネットワーク認証ユーザー名Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.バックアップ先ネットワーク認証パスワードColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "DataSet1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.アイテム名Column,
            this.モードColumn,
            this.バックアップ元Column,
            this.バックアップ先Column,
            this.自動バックアップColumn,
            this.自動バックアップ単位Column,
            this.自動バックアップ間隔Column,
            this.自動バックアップ時刻Column,
            this.自動バックアップ次回Column,
            this.プレビューColumn,
            this.結果画面Column,
            this.テーマアイコンColumn,
            this.テーマカラーColumn,
            this.除外パスColumn,
            this.履歴Column,
            this.世代バックアップ数Column,
            this.バックアップ元ネットワーク認証Column,
            this.バックアップ元ネットワーク認証ユーザー名Column,
            this.バックアップ元ネットワーク認証パスワードColumn,
            this.バックアップ先ネットワーク認証Column,
            this.バックアップ先ネットワーク認証ユーザー名Column,
            this.バックアップ先ネットワーク認証パスワードColumn});
            this.dataGridView1.DataMember = "DataTable1";
            this.dataGridView1.DataSource = this.dataSet1;
            this.dataGridView1.Location = new System.Drawing.Point(12, 41);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(760, 386);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // アイテム名Column
            // 
            this.アイテム名Column.DataPropertyName = "アイテム名";
            this.アイテム名Column.HeaderText = "アイテム名";
            this.アイテム名Column.Name = "アイテム名";
            this.アイテム名Column.Width = 120;
            // 
            // モードColumn
            // 
            this.モードColumn.DataPropertyName = "モード";
            this.モードColumn.HeaderText = "モード";
            this.モードColumn.Name = "モード";
            this.モードColumn.Items.AddRange(new object[] {
            "通常",
            "ミラーリング",
            "世代管理",
            "ZIP圧縮"});
            this.モードColumn.Width = 90;
            // 
            // バックアップ元Column
            // 
            this.バックアップ元Column.DataPropertyName = "バックアップ元";
            this.バックアップ元Column.HeaderText = "バックアップ元";
            this.バックアップ元Column.Name = "バックアップ元";
            this.バックアップ元Column.Width = 160;
            // 
            // バックアップ先Column
            // 
            this.バックアップ先Column.DataPropertyName = "バックアップ先";
            this.バックアップ先Column.HeaderText = "バックアップ先";
            this.バックアップ先Column.Name = "バックアップ先";
            this.バックアップ先Column.Width = 160;
            // 
            // 自動バックアップColumn
            // 
            this.自動バックアップColumn.DataPropertyName = "自動バックアップ";
            this.自動バックアップColumn.HeaderText = "自動バックアップ";
            this.自動バックアップColumn.Name = "自動バックアップ";
            // 
            // 自動バックアップ単位Column
            // 
            this.自動バックアップ単位Column.DataPropertyName = "自動バックアップ単位";
            this.自動バックアップ単位Column.HeaderText = "自動バックアップ単位";
            this.自動バックアップ単位Column.Name = "自動バックアップ単位";
            this.自動バックアップ単位Column.Items.AddRange(new object[] {
            "分",
            "時間",
            "日"});
            this.自動バックアップ単位Column.Width = 60;
            // 
            // 自動バックアップ間隔Column
            // 
            this.自動バックアップ間隔Column.DataPropertyName = "自動バックアップ間隔";
            this.自動バックアップ間隔Column.HeaderText = "自動バックアップ間隔";
            this.自動バックアップ間隔Column.Name = "自動バックアップ間隔";
            this.自動バックアップ間隔Column.Width = 60;
            // 
            // 自動バックアップ時刻Column
            // 
            this.自動バックアップ時刻Column.DataPropertyName = "自動バックアップ時刻";
            this.自動バックアップ時刻Column.HeaderText = "自動バックアップ時刻";
            this.自動バックアップ時刻Column.Name = "自動バックアップ時刻";
            this.自動バックアップ時刻Column.Width = 120;
            // 
            // 自動バックアップ次回Column
            // 
            this.自動バックアップ次回Column.DataPropertyName = "自動バックアップ次回";
            this.自動バックアップ次回Column.HeaderText = "自動バックアップ次回";
            this.自動バックアップ次回Column.Name = "自動バックアップ次回";
            this.自動バックアップ次回Column.ReadOnly = true;
            this.自動バックアップ次回Column.Width = 120;
            // 
            // プレビューColumn
            // 
            this.プレビューColumn.DataPropertyName = "プレビュー";
            this.プレビューColumn.HeaderText = "プレビュー";
            this.プレビューColumn.Name = "プレビュー";
            // 
            // 結果画面Column
            // 
            this.結果画面Column.DataPropertyName = "結果画面";
            this.結果画面Column.HeaderText = "結果画面";
            this.結果画面Column.Name = "結果画面";
            // 
            // テーマアイコンColumn
            // 
            this.テーマアイコンColumn.DataPropertyName = "テーマアイコン";
            this.テーマアイコンColumn.HeaderText = "テーマアイコン";
            this.テーマアイコンColumn.Name = "テーマアイコン";
            this.テーマアイコンColumn.Width = 60;
            // 
            // テーマカラーColumn
            // 
            this.テーマカラーColumn.DataPropertyName = "テーマカラー";
            this.テーマカラーColumn.HeaderText = "テーマカラー";
            this.テーマカラーColumn.Name = "テーマカラー";
            this.テーマカラーColumn.Width = 90;
            // 
            // 除外パスColumn
            // 
            this.除外パスColumn.CellTemplate = new FileSketcheR.StringCollectionCell();
            this.除外パスColumn.DataPropertyName = "除外パス";
            this.除外パスColumn.HeaderText = "除外パス";
            this.除外パスColumn.Name = "除外パス";
            this.除外パスColumn.Width = 120;
            // 
            // 履歴Column
            // 
            this.履歴Column.CellTemplate = new FileSketcheR.StringCollectionCell();
            this.履歴Column.DataPropertyName = "履歴";
            this.履歴Column.HeaderText = "履歴";
            this.履歴Column.Name = "履歴";
            this.履歴Column.ReadOnly = true;
            this.履歴Column.Width = 160;
            // 
            // 世代バックアップ数Column
            // 
            this.世代バックアップ数Column.DataPropertyName = "世代バックアップ数";
            this.世代バックアップ数Column.HeaderText = "世代バックアップ数";
            this.世代バックアップ数Column.Name = "世代バックアップ数";
            this.世代バックアップ数Column.Width = 60;
            // 
            // バックアップ元ネットワーク認証Column
            // 
            this.バックアップ元ネットワーク認証Column.DataPropertyName = "バックアップ元ネットワーク認証";
            this.バックアップ元ネットワーク認証Column.HeaderText = "バックアップ元ネットワーク認証";
            this.バックアップ元ネットワーク認証Column.Name = "バックアップ元ネットワーク認証";
            // 
            // バックアップ元ネットワーク認証ユーザー名Column
            // 
            this.バックアップ元ネットワーク認証ユーザー名Column.DataPropertyName = "バックアップ元ネットワーク認証ユーザー名";
            this.バックアップ元ネットワーク認証ユーザー名Column.HeaderText = "バックアップ元ネットワーク認証ユーザー名";
            this.バックアップ元ネットワーク認証ユーザー名Column.Name = "バックアップ元ネットワーク認証ユーザー名";
            this.バックアップ元ネットワーク認証ユーザー名Column.Width = 90;
            // 
            // バックアップ元ネットワーク認証パスワードColumn
            // 
            this.バックアップ元ネットワーク認証パスワードColumn.DataPropertyName = "バックアップ元ネットワーク認証パスワード";
            this.バックアップ元ネットワーク認証パスワードColumn.HeaderText = "バックアップ元ネットワーク認証パスワード";
            this.バックアップ元ネットワーク認証パスワードColumn.Name = "バックアップ元ネットワーク認証パスワード";
            this.バックアップ元ネットワーク認証パスワードColumn.Width = 90;
            // 
            // バックアップ先ネットワーク認証Column
            // 
            this.バックアップ先ネットワーク認証Column.DataPropertyName = "バックアップ先ネットワーク認証";
            this.バックアップ先ネットワーク認証Column.HeaderText = "バックアップ先ネットワーク認証";
            this.バックアップ先ネットワーク認証Column.Name = "バックアップ先ネットワーク認証";
            // 
            // バックアップ先ネットワーク認証ユーザー名Column
            // 
            this.バックアップ先ネットワーク認証ユーザー名Column.DataPropertyName = "バックアップ先ネットワーク認証ユーザー名";
            this.バックアップ先ネットワーク認証ユーザー名Column.HeaderText = "バックアップ先ネットワーク認証ユーザー名";
            this.バックアップ先ネットワーク認証ユーザー名Column.Name = "バックアップ先ネットワーク認証ユーザー名";
            this.バックアップ先ネットワーク認証ユーザー名Column.Width = 90;
            // 
            // バックアップ先ネットワーク認証パスワードColumn
            // 
            this.バックアップ先ネットワーク認証パスワードColumn.DataPropertyName = "バックアップ先ネットワーク認証パスワード";
            this.バックアップ先ネットワーク認証パスワードColumn.HeaderText = "バックアップ先ネットワーク認証パスワード";
            this.バックアップ先ネットワーク認証パスワードColumn.Name = "バックアップ先ネットワーク認証パスワード";
            this.バックアップ先ネットワーク認証パスワードColumn.Width = 90;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(118, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "バックアップ実行";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(224, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "すべて中止";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(12, 12);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(100, 23);
            this.button3.TabIndex = 0;
            this.button3.Text = "アイテム追加";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 439);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 4;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Text = "準備完了";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = Properties.Resources.Icon_FileSketcheR;
            this.notifyIcon1.Text = "FileSketcheR";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(230)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dataGridView1);
            this.Icon = Properties.Resources.Icon_FileSketcheR;
            this.Name = "Form1";
            this.Text = "FileSketcheR";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public FileSketcheR.DataSet1 dataSet1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn アイテム名Column;
        private System.Windows.Forms.DataGridViewComboBoxColumn モードColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn バックアップ元Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn バックアップ先Column;
        private System.Windows.Forms.DataGridViewCheckBoxColumn 自動バックアップColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn 自動バックアップ単位Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn 自動バックアップ間隔Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn 自動バックアップ時刻Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn 自動バックアップ次回Column;
        private System.Windows.Forms.DataGridViewCheckBoxColumn プレビューColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn 結果画面Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn テーマアイコンColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn テーマカラーColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn 除外パスColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn 履歴Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn 世代バックアップ数Column;
        private System.Windows.Forms.DataGridViewCheckBoxColumn バックアップ元ネットワーク認証Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn バックアップ元ネットワーク認証ユーザー名Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn バックアップ元ネットワーク認証パスワードColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn バックアップ先ネットワーク認証Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn バックアップ先ネットワーク認証ユーザー名Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn バックアップ先ネットワーク認証パスワードColumn;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.StatusStrip statusStrip1;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        public System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Timer timer1;
    }
}
