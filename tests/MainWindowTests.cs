using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FileSketcheR.Tests
{
    public class MainWindowTests : Ui
    {
        [Fact]
        public void SavedItemComesBackThroughProgramMain()
        {
            DataSet1.DataTable1Row row = Item("ミラーリング", Win("src"), Win("dst"));
            row.除外パス.Add("*.tmp");
            row.除外パス.Add("cache\\*");
            row.履歴.Add("2026/12/01 10:00:00");
            row.自動バックアップ間隔 = 5;
            row.自動バックアップ単位 = "分";
            row.テーマカラー = System.Drawing.Color.FromArgb(1, 2, 3);
            row.バックアップ先ネットワーク認証 = true;
            row.バックアップ先ネットワーク認証ユーザー名 = "me";
            row.バックアップ先ネットワーク認証パスワード = "secret";
            object[] saved = row.ItemArray;
            form1.Close();

            // Program.Main loads the saved items into a new main window; it is read once the window is up.
            Properties.Settings.Default.UpdateCheck = false;
            object[] loaded = null;
            EventHandler idle = null;
            idle = delegate
            {
                Application.Idle -= idle;
                loaded = Form1.Form1Instance.dataSet1.DataTable1.Rows[0].ItemArray;
                Form1.Form1Instance.Close();
            };
            Application.Idle += idle;
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            Assert.Equal(1, Properties.Settings.Default.ProfileNum);
            Assert.Equal(saved.Length, loaded.Length);
            for (int i = 0; i < saved.Length; i++)
            {
                Assert.Equal(saved[i], loaded[i]);
            }
        }
    }
}
