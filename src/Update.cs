/*
 * Checks for a newer release while the form is being constructed. It downloads one line from the
 * configured UpdateUrl, compares it with the running product version and leaves the outcome in
 * updateState for the caller to read. A failed download, or a line that is not a valid version
 * string, lands in the catch and sets state 2.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace FileSketcheR
{
    /// <summary>
    /// 公開されている最新バージョンを調べて、新しいものがあれば知らせる画面
    /// </summary>
    public class Update : Form
    {
        /// <summary>
        /// 0:新しいバージョンがある 1:最新 2:調べられなかった
        /// </summary>
        public int updateState;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;

        public Update()
        {
            InitializeComponent();
            try
            {
                //UpdateUrlには最新バージョンが１行だけ書かれている
                string latest;
                using (WebClient client = new WebClient())
                {
                    latest = client.DownloadString(Properties.Settings.Default.UpdateUrl).Trim();
                }
                // Version compares each field as a number, so 1.10 counts as newer than 1.9; an
                // equal version gives state 1.
                updateState = (new Version(latest) > new Version(Application.ProductVersion)) ? 0 : 1;
                label1.Text = "新しいバージョン " + latest + " が公開されています。" + "\r\n" + "(現在のバージョン : " + Application.ProductVersion + ")";
            }
            catch (Exception e)
            {
                Console.WriteLine("アップデートを確認できません:" + e.Message);
                updateState = 2;
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(277, 66);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Update
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 101);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Icon = Properties.Resources.Icon_FileSketcheR;
            this.Name = "Update";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "アップデート - FileSketcheR";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
