/*
 * Shows the outcome of a backup in one of two layouts built from the same designer controls. The
 * public constructor chains to the protected one with a fixed message. It then lists every failed
 * copy path, followed by every failed delete path, makes the list visible and enlarges the window.
 * Result2 and Result3 pass only their own message and keep the short layout without a list.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace FileSketcheR
{
    /// <summary>
    /// バックアップ結果の画面。コピーや削除に失敗したパスを一覧で見せる
    /// 呼び出し側がTextに改行入りの見出しを入れるので、それはlabel1に表示し、タイトルバーには改行を除いて出す
    /// </summary>
    public class Result : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// 失敗したパスの一覧を見せる
        /// </summary>
        /// <param name="copyErrors">コピーに失敗したバックアップ元のパス</param>
        /// <param name="deleteErrors">削除に失敗したバックアップ先のパス</param>
        public Result(ArrayList copyErrors, ArrayList deleteErrors) : this("次のファイルは処理できませんでした。")
        {
            // Neither list is checked for null; a null argument throws before the form is filled.
            listBox1.Items.AddRange(copyErrors.ToArray());
            listBox1.Items.AddRange(deleteErrors.ToArray());
            listBox1.Visible = true;
            this.ClientSize = new System.Drawing.Size(484, 301);
            // This runs after the resize. The client area is 194 pixels taller, so the
            // bottom-anchored button1 moves from Top 72 to 266, and the list gets 266 − 70 − 8 =
            // 188 pixels, ending 8 above the button.
            listBox1.Height = button1.Top - listBox1.Top - 8;
        }

        /// <summary>
        /// 一覧なしで一言だけ見せる(Result2、Result3)
        /// </summary>
        protected Result(string message)
        {
            InitializeComponent();
            label2.Text = message;
        }

        private void Result_Load(object sender, EventArgs e)
        {
            label1.Text = this.Text;
            // Only CRLF pairs are removed; a lone line feed would stay in the title.
            this.Text = this.Text.Replace("\r\n", "");
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.Location = new System.Drawing.Point(12, 70);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(460, 10);
            this.listBox1.TabIndex = 1;
            this.listBox1.Visible = false;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(397, 72);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Result
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 107);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = Properties.Resources.Icon_FileSketcheR;
            this.Name = "Result";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Result_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }

    /// <summary>
    /// バックアップが問題なく終わったときの結果画面
    /// </summary>
    public class Result2 : Result
    {
        public Result2() : base("バックアップが完了しました。")
        {
        }
    }

    /// <summary>
    /// バックアップが失敗したときの結果画面
    /// </summary>
    public class Result3 : Result
    {
        public Result3() : base("バックアップに失敗しました。バックアップ元とバックアップ先を確認してください。")
        {
        }
    }
}
