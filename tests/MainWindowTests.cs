/*
 * Tests of the main window, each built on a fresh, shown Form1 from the Ui base class. Items go in
 * as rows of its dataSet1.DataTable1, or through its grid and buttons, which are clicked by
 * reflection. Results are awaited with WaitFor, which pumps the message loop so that backups and
 * window events can move on. The tests cover items surviving a restart through Program.Main, an
 * edited grid row run from a button, cancelling all runs, the update check against a local HTTP
 * server, and auto-backup scheduling.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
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
            // DataRow.ItemArray returns a new array, so these values are kept as set here before
            // the window closes.
            object[] saved = row.ItemArray;
            form1.Close();

            // Program.Main loads the saved items into a new main window; it is read once the window is up.
            Properties.Settings.Default.UpdateCheck = false;
            object[] loaded = null;
            EventHandler idle = null;
            // The handler unsubscribes first so that it runs only once, on the first idle after
            // the new window is up. It then reads row 0 and closes that window.
            idle = delegate
            {
                Application.Idle -= idle;
                loaded = Form1.Form1Instance.dataSet1.DataTable1.Rows[0].ItemArray;
                Form1.Form1Instance.Close();
            };
            Application.Idle += idle;
            // Main is private and static, so it is found by reflection and called with no
            // arguments.
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            Assert.Equal(1, Properties.Settings.Default.ProfileNum);
            Assert.Equal(saved.Length, loaded.Length);
            // Every column is compared in order, including the lists, colour and credentials set
            // above.
            for (int i = 0; i < saved.Length; i++)
            {
                Assert.Equal(saved[i], loaded[i]);
            }
        }

        [Fact]
        public void ItemAddedInTheGridRunsFromTheRunButton()
        {
            // Only a.txt should reach dst, because the other two files match the exclusion
            // patterns typed below.
            Write(Win("src", "a.txt"), "a");
            Write(Win("src", "b.tmp"), "b");
            Write(Win("src", "c.log"), "c");
            Click(form1, "button3");
            DataGridView grid = Field<DataGridView>(form1, "dataGridView1");
            Edit(grid, "バックアップ元", Win("src"));
            Edit(grid, "バックアップ先", Win("dst"));
            Edit(grid, "除外パス", "*.tmp; *.log");
            // Preview is turned off on the table itself, so the run opens no preview window that
            // would wait for an answer.
            form1.dataSet1.DataTable1.Rows[0]["プレビュー"] = false;
            Click(form1, "button1");
            WaitFor(() => Open<BackGroundEvent>() == null && Exists(Win("dst", "a.txt")));
            DataSet1.DataTable1Row row = (DataSet1.DataTable1Row)form1.dataSet1.DataTable1.Rows[0];
            // The text "*.tmp; *.log" is split into two patterns with the spaces dropped. The grid
            // shows them joined by ";" with no space.
            Assert.Equal(new[] { "*.tmp", "*.log" }, row.除外パス.Cast<string>().ToArray());
            Assert.Equal("*.tmp;*.log", grid.Rows[0].Cells["除外パス"].FormattedValue);
            Assert.False(Exists(Win("dst", "b.tmp")));
            Assert.False(Exists(Win("dst", "c.log")));
            Assert.Equal(1, row.履歴.Count);
        }

        /// <summary>
        /// Makes the named column of the current row the current cell and replaces the text in its
        /// editor. EndEdit then commits the value through the grid, as a user's edit would be.
        /// </summary>
        private static void Edit(DataGridView grid, string column, string text)
        {
            grid.CurrentCell = grid.CurrentRow.Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        [Fact]
        public void CancelAllEndsRunningBackupsAsCanceled()
        {
            // 2000 files keep the backup running long enough for button2 to reach it.
            BackGroundEvent backup = Start(Item("通常", ManyFiles(), Win("dst")));
            WaitFor(() => BackGroundEvent.count == 1);
            Click(form1, "button2");
            Wait(backup);
            Assert.Contains("State         : CANCELED", Log());
            // The cancel-all flag must be cleared once the run has ended.
            Assert.False(BackGroundEvent.allCanceller);
        }

        [Fact]
        public void UpdateWindowIsForANewerVersionOnly()
        {
            // Port 0 lets the system pick a free port. The listener is stopped so that
            // HttpListener can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            string served = null;
            HttpListener server = new HttpListener();
            server.Prefixes.Add(url);
            server.Start();
            // Each request is answered with whatever served holds at that time. The exception
            // thrown once the server stops ends the loop quietly.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = server.GetContext();
                        byte[] body = Encoding.ASCII.GetBytes(served);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            Properties.Settings.Default.UpdateUrl = url + "version.txt";

            // A newer version gives state 0, this assembly's own version gives 1, and an
            // unreachable server gives 2.
            served = "99.0.0\n";
            Assert.Equal(0, new Update().updateState);
            served = ((AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(typeof(Form1).Assembly, typeof(AssemblyInformationalVersionAttribute))).InformationalVersion;
            Assert.Equal(1, new Update().updateState);
            server.Stop();
            Assert.Equal(2, new Update().updateState);
        }

        [Fact]
        public void DueAutoBackupRunsSilentlyAndMovesItsNextTime()
        {
            Write(Win("src", "a.txt"), "a");
            DataSet1.DataTable1Row row = Item("通常", Win("src"), Win("dst"));
            row.プレビュー = true;
            row.結果画面 = true;
            row.自動バックアップ単位 = "分";
            row.自動バックアップ時刻 = DateTime.Now.AddHours(-1);
            row.自動バックアップ = true;
            Assert.InRange(row.自動バックアップ次回, DateTime.Now, DateTime.Now.AddMinutes(1));

            // As a saved item whose time came while the program was closed.
            row.自動バックアップ次回 = DateTime.Now.AddMinutes(-5);
            // The test starts no run itself. The overdue item runs while WaitFor pumps messages.
            WaitFor(() => Open<BackGroundEvent>() == null && Exists(Win("dst", "a.txt")));
            Assert.InRange(row.自動バックアップ次回, DateTime.Now, DateTime.Now.AddMinutes(1));
            // No result window opens, even though 結果画面 is true.
            Assert.Null(Open<Result2>());
        }

        [Fact]
        public void ScheduleRunsFromItsTimeEveryIntervalOfItsUnit()
        {
            DateTime start = new DateTime(2026, 1, 1, 9, 0, 0);
            // 8:59 is before the 9:00 start, so the start itself is next. At 9:12 with a 5-minute
            // step, the next step is 9:15. At exactly 9:00 with 3 hours, a time equal to a step
            // moves on to 12:00. At Jan 3 10:00 with 1 day, the next time is Jan 4 9:00.
            Assert.Equal(start, Form1.NextBackupTime(start, 1, "日", start.AddMinutes(-1)));
            Assert.Equal(start.AddMinutes(15), Form1.NextBackupTime(start, 5, "分", start.AddMinutes(12)));
            Assert.Equal(start.AddHours(3), Form1.NextBackupTime(start, 3, "時間", start));
            Assert.Equal(start.AddDays(3), Form1.NextBackupTime(start, 1, "日", start.AddDays(2).AddHours(1)));

            // An interval below 1 has no schedule: the item is never run and its next time stays.
            Write(Win("src", "a.txt"), "a");
            DataSet1.DataTable1Row row = Item("通常", Win("src"), Win("dst"));
            row.自動バックアップ間隔 = 0;
            row.自動バックアップ = true;
            Assert.Equal(new DateTime(2000, 1, 1), row.自動バックアップ次回);
            // Messages are pumped for 1.5 seconds, giving a due check the chance to run this item.
            DateTime end = DateTime.Now.AddSeconds(1.5);
            WaitFor(() => DateTime.Now > end);
            Assert.Null(Open<BackGroundEvent>());
            Assert.Equal(new DateTime(2000, 1, 1), row.自動バックアップ次回);
        }
    }
}
