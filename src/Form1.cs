/*
 * Main window that lets the user edit the list of backup items, runs them manually or on a
 * schedule, and writes them to settings when it closes. The grid is bound to DataSet1's table. A
 * ColumnChanged handler and a one-second timer both use NextBackupTime to keep each row's next-run
 * time ahead of now. The timer opens a silent BackGroundEvent window for each item that is due. On
 * closing, each row is copied into a Profiles entry keyed by its index, with passwords passed
 * through EncryptString. StringCollectionCell shows the two list columns as semicolon-joined text
 * and parses edits back into lists.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace FileSketcheR
{
    /// <summary>
    /// メイン画面。バックアップアイテムの一覧を編集し、保存し、実行する
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// バックアップ画面から触るための、このプログラムのメイン画面
        /// </summary>
        public static Form1 Form1Instance;

        /// <summary>
        /// ネットワーク認証のパスワードを保存するときの暗号キー
        /// </summary>
        public string EncryptPass = "FileSketcheR";

        public Form1()
        {
            InitializeComponent();
            // Set right after InitializeComponent, so the static field points at the most recently
            // constructed main form.
            Form1Instance = this;

            //ログの保存先フォルダを作る(writingLogはフォルダがあるものとして追記する)
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Application.ProductName));

            // Subscribed after InitializeComponent because dataSet1 is created there. The handler
            // runs for grid edits and for code assignments alike.
            dataSet1.DataTable1.ColumnChanged += new DataColumnChangeEventHandler(DataTable1_ColumnChanged);
        }

        #region 一覧の表示と編集
        /// <summary>
        /// 一覧を描き直す。バックアップ画面の処理(別スレッドのこともある)から呼ばれる
        /// </summary>
        public void RefreshAll()
        {
            // BeginInvoke queues the redraw on the UI thread and returns at once, so a background
            // caller doesn't wait for it.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(RefreshAll));
                return;
            }
            dataGridView1.Refresh();
        }

        /// <summary>
        /// 型に合わない入力はメッセージを出して入力し直してもらう
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show(dataGridView1.Columns[e.ColumnIndex].HeaderText + " : " + e.Exception.Message, "FileSketcheR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// 自動バックアップをオンにしたときや予定を変えたときは、次回を予定の中の最初のまだ来ていない日時にする
        /// </summary>
        private void DataTable1_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            switch (e.Column.ColumnName)
            {
                case "自動バックアップ":
                case "自動バックアップ時刻":
                case "自動バックアップ間隔":
                case "自動バックアップ単位":
                    DataSet1.DataTable1Row row = (DataSet1.DataTable1Row)e.Row;
                    // An interval below 1 would make the step zero or negative in NextBackupTime,
                    // where a zero step divides by zero. Such rows keep their old next-run time.
                    if (row.自動バックアップ && row.自動バックアップ間隔 >= 1)
                    {
                        // The 自動バックアップ次回 assignment raises ColumnChanged again, but that column
                        // isn't in the switch, so the handler doesn't recurse.
                        row.自動バックアップ次回 = NextBackupTime(row.自動バックアップ時刻, row.自動バックアップ間隔, row.自動バックアップ単位, DateTime.Now);
                    }
                    break;
            }
        }

        /// <summary>
        /// 編集中のセルと行を確定する
        /// </summary>
        private void EndEdit()
        {
            // The grid's EndEdit commits the cell text to the row. EndCurrentEdit then ends the
            // row edit, so the DataRow holds the new values before the caller reads or saves them.
            dataGridView1.EndEdit();
            this.BindingContext[dataSet1, "DataTable1"].EndCurrentEdit();
        }

        /// <summary>
        /// 既定値のアイテムを追加して、その行を編集できるようにする
        /// (一覧の新しい行は使わない。Monoではそこに入力した値が失われる)
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            EndEdit();
            // NewRow fills in the column defaults and fresh collections.
            DataRow row = dataSet1.DataTable1.NewRow();
            dataSet1.DataTable1.Rows.Add(row);
            foreach (DataGridViewRow gridRow in dataGridView1.Rows)
            {
                // The new row is found by comparing each grid row's bound DataRow with it. Setting
                // CurrentCell selects that row and scrolls it into view.
                if (((DataRowView)gridRow.DataBoundItem).Row == row)
                {
                    dataGridView1.CurrentCell = gridRow.Cells[0];
                }
            }
        }
        #endregion

        #region バックアップの実行
        /// <summary>
        /// 選んでいるアイテムのバックアップを始める
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            EndEdit();
            // CurrentRow is null when the grid has no rows, and then nothing starts.
            if (dataGridView1.CurrentRow != null)
            {
                StartBackup((DataSet1.DataTable1Row)((DataRowView)dataGridView1.CurrentRow.DataBoundItem).Row, false);
            }
        }

        /// <summary>
        /// 実行中のすべてのバックアップを中止する
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            //フラグは最後のバックアップが終わるまで戻らないので、何も実行していないときは立てない
            if (BackGroundEvent.count > 0)
            {
                BackGroundEvent.allCanceller = true;
            }
        }

        /// <summary>
        /// アイテムのバックアップ画面をこの画面を親にして開く
        /// </summary>
        private void StartBackup(DataSet1.DataTable1Row row, bool silentMode)
        {
            BackGroundEvent backGroundEvent = new BackGroundEvent(row);
            backGroundEvent.SilentMode = silentMode;
            // The window is modeless and owned by this form. Each call opens a separate window,
            // even for the same item.
            backGroundEvent.Show(this);
        }

        /// <summary>
        /// 自動バックアップの時間が来たアイテムを実行して、次回を先へ進める
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Captured once, so every row is compared with, and rescheduled from, the same
            // instant.
            DateTime now = DateTime.Now;
            foreach (DataSet1.DataTable1Row row in dataSet1.DataTable1.Rows)
            {
                //間隔が1未満のアイテムは予定がないので実行しない
                if (row.自動バックアップ && row.自動バックアップ間隔 >= 1 && row.自動バックアップ次回 <= now)
                {
                    // The next-run time moves past now before the backup starts, so the next tick
                    // doesn't start it again. If several slots were missed, only one run happens
                    // and the schedule jumps to the first future slot.
                    row.自動バックアップ次回 = NextBackupTime(row.自動バックアップ時刻, row.自動バックアップ間隔, row.自動バックアップ単位, now);
                    StartBackup(row, true);
                }
            }
        }

        /// <summary>
        /// 自動バックアップの予定(時刻から間隔×単位ごと)のうち、nowより後の最初の日時を返す
        /// </summary>
        /// <param name="start">自動バックアップ時刻</param>
        /// <param name="interval">自動バックアップ間隔(1以上)</param>
        /// <param name="unit">自動バックアップ単位 : 分、時間、日</param>
        /// <param name="now">今の日時</param>
        public static DateTime NextBackupTime(DateTime start, int interval, string unit, DateTime now)
        {
            // Any unit other than 分 or 時間 is treated as days.
            TimeSpan step = (unit == "分") ? TimeSpan.FromMinutes(interval) : (unit == "時間") ? TimeSpan.FromHours(interval) : TimeSpan.FromDays(interval);
            if (start > now)
            {
                return start;
            }
            // Integer division counts the whole steps already past, and +1 moves to the next one.
            // Example: start 09:00, 30 minutes, now 10:10 gives 70/30 = 2, then 3, so 10:30. A now
            // exactly on a slot, 10:00, also gives 10:30, so the result is always later than now.
            return start + TimeSpan.FromTicks(step.Ticks * ((now - start).Ticks / step.Ticks + 1));
        }
        #endregion

        #region タスクトレイと終了
        /// <summary>
        /// -sで最小化して起動した画面を元に戻す
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.ShowInTaskbar = true;
            this.WindowState = FormWindowState.Normal;
            this.Activate();
        }

        /// <summary>
        /// 閉じるときに全アイテムを保存する
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            EndEdit();
            // ProfileNum records how many Profiles keys, numbered from "0", hold items.
            Properties.Settings.Default.ProfileNum = dataSet1.DataTable1.Rows.Count;
            for (int i = 0; i < dataSet1.DataTable1.Rows.Count; i++)
            {
                DataSet1.DataTable1Row row = (DataSet1.DataTable1Row)dataSet1.DataTable1.Rows[i];
                Profiles p = new Profiles();
                p.SettingsKey = i.ToString();
                p.アイテム名 = row.アイテム名;
                p.モード = row.モード;
                p.バックアップ元 = row.バックアップ元;
                p.バックアップ先 = row.バックアップ先;
                p.自動バックアップ = row.自動バックアップ;
                p.自動バックアップ単位 = row.自動バックアップ単位;
                p.自動バックアップ間隔 = row.自動バックアップ間隔;
                p.自動バックアップ時刻 = row.自動バックアップ時刻;
                p.自動バックアップ次回 = row.自動バックアップ次回;
                p.プレビュー = row.プレビュー;
                p.結果画面 = row.結果画面;
                p.テーマアイコン = row.テーマアイコン;
                p.テーマカラー = row.テーマカラー;
                p.除外パス = row.除外パス;
                p.履歴 = row.履歴;
                p.世代バックアップ数 = row.世代バックアップ数;
                p.バックアップ元ネットワーク認証 = row.バックアップ元ネットワーク認証;
                p.バックアップ元ネットワーク認証ユーザー名 = row.バックアップ元ネットワーク認証ユーザー名;
                // Only the two passwords are stored encrypted. Every other field is copied as is.
                p.バックアップ元ネットワーク認証パスワード = EncryptString(row.バックアップ元ネットワーク認証パスワード, EncryptPass);
                p.バックアップ先ネットワーク認証 = row.バックアップ先ネットワーク認証;
                p.バックアップ先ネットワーク認証ユーザー名 = row.バックアップ先ネットワーク認証ユーザー名;
                p.バックアップ先ネットワーク認証パスワード = EncryptString(row.バックアップ先ネットワーク認証パスワード, EncryptPass);
                p.Save();
            }
            // Written after every Profiles entry has been saved.
            Properties.Settings.Default.Save();
        }
        #endregion

        #region パスワードの暗号化
        /// <summary>
        /// 文字列をAESで暗号化してBase64にする(先頭16バイトはIV)。空文字は空文字のまま
        /// </summary>
        public string EncryptString(string sourceString, string password)
        {
            // Null and empty both become "", which DecryptString returns unchanged, so an empty
            // password survives a save and load.
            if (string.IsNullOrEmpty(sourceString))
            {
                return "";
            }
            // The key depends only on the password, but Aes.Create gives a new random IV each
            // time. The same text therefore encrypts differently on each call.
            using (Aes aes = CreateAes(password))
            {
                byte[] source = Encoding.UTF8.GetBytes(sourceString);
                byte[] encrypted = aes.CreateEncryptor().TransformFinalBlock(source, 0, source.Length);
                // Layout is the IV followed by the ciphertext. Example: a 5-byte UTF-8 password
                // pads to one 16-byte block, so 16 + 16 = 32 bytes, which become 44 Base64
                // characters.
                byte[] result = new byte[aes.IV.Length + encrypted.Length];
                aes.IV.CopyTo(result, 0);
                encrypted.CopyTo(result, aes.IV.Length);
                return Convert.ToBase64String(result);
            }
        }

        /// <summary>
        /// EncryptStringで暗号化した文字列を元に戻す。空文字は空文字のまま
        /// </summary>
        public string DecryptString(string sourceString, string password)
        {
            if (string.IsNullOrEmpty(sourceString))
            {
                return "";
            }
            using (Aes aes = CreateAes(password))
            {
                // Text that isn't valid Base64 makes FromBase64String throw FormatException.
                byte[] source = Convert.FromBase64String(sourceString);
                // The IV length is taken from the new Aes object. The random IV is replaced by the
                // first bytes of the stored data before the decryptor is made.
                byte[] iv = new byte[aes.IV.Length];
                Array.Copy(source, iv, iv.Length);
                aes.IV = iv;
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(source, iv.Length, source.Length - iv.Length));
            }
        }

        /// <summary>
        /// パスワードから鍵を作ったAES。IVは新しく作られたもの
        /// </summary>
        private static Aes CreateAes(string password)
        {
            Aes aes = Aes.Create();
            // The same password and fixed salt always derive the same bytes, which is how
            // DecryptString rebuilds EncryptString's key. 32 bytes gives a 256-bit AES key.
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, Encoding.UTF8.GetBytes("FileSketcheR")))
            {
                aes.Key = key.GetBytes(32);
            }
            return aes;
        }
        #endregion
    }

    /// <summary>
    /// 除外パスと履歴(StringCollection)のセル。セミコロン区切りで表示し、入力された文字列をリストに戻す
    /// </summary>
    public class StringCollectionCell : DataGridViewTextBoxCell
    {
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // DBNull and any non-collection value also come out as null from "as", so they display
            // as an empty cell.
            StringCollection list = value as StringCollection;
            if (list == null)
            {
                return "";
            }
            // Example: a list holding "*.tmp" and "bin" is shown as "*.tmp;bin".
            string[] items = new string[list.Count];
            list.CopyTo(items, 0);
            return string.Join(";", items);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            StringCollection list = new StringCollection();
            // Convert.ToString turns null into "". Each piece is trimmed and empty pieces are
            // dropped. Example: " a ; ;b" becomes a list of "a" and "b". A new collection is
            // always returned, so a cleared cell stores an empty list, not DBNull.
            foreach (string pattern in Convert.ToString(formattedValue).Split(';'))
            {
                if (pattern.Trim() != "")
                {
                    list.Add(pattern.Trim());
                }
            }
            return list;
        }
    }
}
