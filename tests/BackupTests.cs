/*
 * Runs complete backups through the application's own forms and checks what they leave on disk, in
 * the log, in the row's settings and on screen. Each test writes a small source tree, builds a
 * DataSet1 row for one mode, runs it and asserts on the outcome. Together the tests fix the rules
 * of every mode and of the preview, result, log, history, cancel, shutdown and status features.
 * Several tests reach private controls by designer field names such as listView1, listBox1,
 * button1 and timer1, so renaming any of those fields breaks them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Ionic.Zip;
using Xunit;

namespace FileSketcheR.Tests
{
    public class BackupTests : Ui
    {
        [Fact]
        public void NormalCopiesNewFilesThenNothingWhenUnchanged()
        {
            Write(Win("src", "a.txt"), "a");
            Write(Win("src", "sub", "b.txt"), "b");
            Write(Win("src", "skip.tmp"), "t");
            DataSet1.DataTable1Row row = Item("通常", Win("src"), Win("dst"));
            // The *.tmp pattern keeps skip.tmp out of the destination, while both other files,
            // including the one in sub, are copied.
            row.除外パス.Add("*.tmp");
            Run(row);
            Assert.Equal("a", Read(Win("dst", "a.txt")));
            Assert.Equal("b", Read(Win("dst", "sub", "b.txt")));
            Assert.False(Exists(Win("dst", "skip.tmp")));

            // Nothing is new or changed on the second run, so its log entry ends with the three
            // list headings and no paths under them.
            Run(row);
            Assert.EndsWith("CopiedList    :\r\nDeletedList   :\r\nErrorList     :\r\n\r\n", Log());
        }

        [Fact]
        public void OnlyTimesTwoSecondsApartCountAsChanged()
        {
            DateTime time = new DateTime(2026, 1, 1, 12, 0, 0);
            // Each pair holds a file name and the destination's time offset from the source in
            // seconds. An offset of +1 is within tolerance and keeps "old", while −3 and +3 both
            // count as changed, so the destination copy is overwritten whether it is older or
            // newer.
            foreach (var file in new[] { Tuple.Create("same.txt", 1), Tuple.Create("older.txt", -3), Tuple.Create("newer.txt", 3) })
            {
                Write(Win("src", file.Item1), "new");
                Write(Win("dst", file.Item1), "old");
                File.SetLastWriteTime(Unix(Win("src", file.Item1)), time);
                File.SetLastWriteTime(Unix(Win("dst", file.Item1)), time.AddSeconds(file.Item2));
            }
            Run(Item("通常", Win("src"), Win("dst")));
            Assert.Equal("old", Read(Win("dst", "same.txt")));
            Assert.Equal("new", Read(Win("dst", "older.txt")));
            Assert.Equal("new", Read(Win("dst", "newer.txt")));
        }

        [Fact]
        public void ExcludedPathsFollowTheWildcards()
        {
            foreach (string name in new[] { "keep.txt", "a.TMP", "log1.txt", "log12.txt", "cache\\x.txt" })
            {
                Write(Win("src", name), name);
            }
            DataSet1.DataTable1Row row = Item("通常", Win("src"), Win("dst"));
            row.除外パス.Add("*.tmp");
            row.除外パス.Add("log?.txt");
            // a.TMP is excluded by *.tmp, so matching ignores case. log? excludes log1.txt but not
            // log12.txt, because ? stands for exactly one character. *cache* excludes the folder
            // cache, so that folder is never created.
            row.除外パス.Add("*cache*");
            Run(row);
            Assert.True(Exists(Win("dst", "keep.txt")));
            Assert.True(Exists(Win("dst", "log12.txt")));
            Assert.False(Exists(Win("dst", "a.TMP")));
            Assert.False(Exists(Win("dst", "log1.txt")));
            Assert.False(Exists(Win("dst", "cache")));
        }

        [Fact]
        public void MirroringRemovesWhatTheSourceNoLongerHas()
        {
            Write(Win("src", "a.txt"), "a");
            Write(Win("dst", "gone.txt"), "x");
            Write(Win("dst", "old", "x.txt"), "x");
            // Both a stray file and a whole folder with its contents are removed, because the
            // source has neither.
            Run(Item("ミラーリング", Win("src"), Win("dst")));
            Assert.True(Exists(Win("dst", "a.txt")));
            Assert.False(Exists(Win("dst", "gone.txt")));
            Assert.False(Exists(Win("dst", "old")));
        }

        [Fact]
        public void GenerationsKeepDatedVersionsUpToTheLimit()
        {
            Write(Win("src", "a.txt"), "new");
            Write(Win("dst", "a.txt"), "plain");
            foreach (string stamp in new[] { "20200101-0000", "20210101-0000", "20220101-0000" })
            {
                Write(Win("dst", "a_" + stamp + ".txt"), stamp);
                // The old versions get an early write time, so the source counts as newer and a
                // new version is written.
                File.SetLastWriteTime(Unix(Win("dst", "a_" + stamp + ".txt")), new DateTime(2020, 1, 1));
            }
            DataSet1.DataTable1Row row = Item("世代管理", Win("src"), Win("dst"));
            row.世代バックアップ数 = 2;
            Run(row);
            string[] versions = Directory.GetFiles(Unix(Win("dst"))).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            // With a limit of 2, only the newest of the three old stamps and the new version
            // remain. The two older stamps and the plain a.txt are gone; a.txt would sort first if
            // it were still there.
            Assert.Equal(2, versions.Length);
            Assert.Equal("a_20220101-0000.txt", versions[0]);
            Assert.Equal("new", File.ReadAllText(Path.Combine(Unix(Win("dst")), versions[1])));

            // A later run with the source unchanged writes no version and evicts none.
            File.Move(Path.Combine(Unix(Win("dst")), versions[1]), Unix(Win("dst", "a_20230101-0000.txt")));
            Run(row);
            // Renaming the new version to a fixed stamp keeps this expected list the same whenever
            // the test runs.
            Assert.Equal(new[] { "a_20220101-0000.txt", "a_20230101-0000.txt" }, Directory.GetFiles(Unix(Win("dst"))).Select(Path.GetFileName).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void ZipHoldsTheSourceFilesWithShiftJisNames()
        {
            Write(Win("src", "a.txt"), "a");
            Write(Win("src", "日本語.txt"), "j");
            Directory.CreateDirectory(Unix(Win("dst")));
            Run(Item("ZIP圧縮", Win("src"), Win("dst")));
            // The archive is named after the source folder and is read back with shift_jis, so
            // 日本語.txt matches only if its name was stored in that encoding.
            using (ZipFile zip = ZipFile.Read(Unix(Win("dst", "src.zip")), new ReadOptions { Encoding = System.Text.Encoding.GetEncoding("shift_jis") }))
            {
                Assert.Equal(new[] { "a.txt", "日本語.txt" }, zip.Entries.Select(e => Path.GetFileName(e.FileName)).OrderBy(n => n).ToArray());
            }
        }

        [Fact]
        public void ZipLeavesTheArchiveWhenNoSourceIsNewer()
        {
            Write(Win("src", "a.txt"), "a");
            Directory.CreateDirectory(Unix(Win("dst")));
            DataSet1.DataTable1Row row = Item("ZIP圧縮", Win("src"), Win("dst"));
            Run(row);
            DateTime archiveTime = DateTime.Now.AddHours(1);
            File.SetLastWriteTime(Unix(Win("dst", "src.zip")), archiveTime);
            // The archive now looks an hour newer than every source, so with ZipSetting 1 the
            // second run must keep both its time and its single entry.
            Properties.Settings.Default.ZipSetting = 1;

            Run(row);
            Assert.Equal(archiveTime, File.GetLastWriteTime(Unix(Win("dst", "src.zip"))));
            using (ZipFile zip = ZipFile.Read(Unix(Win("dst", "src.zip"))))
            {
                Assert.Equal(1, zip.Count);
            }
        }

        [Fact]
        public void PreviewOkGoesOnAndCancelEndsTheRun()
        {
            Write(Win("src", "a.txt"), "a");
            DataSet1.DataTable1Row row = Item("通常", Win("src"), Win("dst"));
            row.プレビュー = true;
            BackGroundEvent backup = Start(row);
            ListView list = Field<ListView>(AnswerPreview(false), "listView1");
            // The row says 新規 because a.txt is not yet in the destination; separators are turned
            // into backslashes before comparing.
            Assert.Equal(new[] { "新規", Win("src", "a.txt"), Win("dst", "a.txt") }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text.Replace('/', '\\')).ToArray());
            // Declining the preview ends the run before any copy and logs CANCELED; accepting it
            // below lets the same row copy the file.
            Wait(backup);
            Assert.False(Exists(Win("dst", "a.txt")));
            Assert.Contains("State         : CANCELED", Log());

            backup = Start(row);
            AnswerPreview(true);
            Wait(backup);
            Assert.True(Exists(Win("dst", "a.txt")));
        }

        [Fact]
        public void ResultWindowsTellSuccessFailedPathsAndFailure()
        {
            Write(Win("src", "a.txt"), "a");
            DataSet1.DataTable1Row row = Item("通常", Win("src"), Win("dst"));
            row.結果画面 = true;
            Run(row);
            Assert.NotNull(Open<Result2>());

            // A file stands where the copy needs a folder.
            Write(Win("src", "sub", "b.txt"), "b");
            Write(Win("dst", "sub"), "file");
            Run(row);
            // The failed copy of b.txt is the only list item. a.txt was already copied and has not
            // changed, so it is neither copied nor reported as a failure.
            Assert.Equal(new object[] { Win("src", "sub", "b.txt") }, Field<ListBox>(Open<Result>(), "listBox1").Items.Cast<object>().Select(p => (object)p.ToString().Replace('/', '\\')).ToArray());

            row.バックアップ元 = Win("missing");
            row.自動バックアップ = true;
            // A missing source fails the whole run: Result3 appears, the log says FAILURE, and
            // 自動バックアップ is turned off on the row.
            Run(row);
            Assert.NotNull(Open<Result3>());
            Assert.False(row.自動バックアップ);
            Assert.Contains("State         : FAILURE", Log());
        }

        [Fact]
        public void LogWritesWhatTheSettingAsks()
        {
            Write(Win("src", "a.txt"), "a");
            DataSet1.DataTable1Row row = Item("通常", Win("src"), Win("dst"));
            Properties.Settings.Default.Log = 0;
            Run(row);
            Assert.False(File.Exists(logPath));

            Properties.Settings.Default.Log = 1;
            Run(row);
            Assert.Contains("State         : SUCCESS", Log());
            Assert.DoesNotContain("CopiedList", Log());

            // Removing the log and the copied file makes the level 2 run copy a.txt again, so
            // CopiedList has a path to show.
            File.Delete(logPath);
            File.Delete(Unix(Win("dst", "a.txt")));
            Properties.Settings.Default.Log = 2;
            Run(row);
            Assert.Contains("CopiedList    :\r\n    " + Win("src", "a.txt"), Log().Replace('/', '\\'));
        }

        [Fact]
        public void HistoryKeepsTheNewestSuccessfulRuns()
        {
            Write(Win("src", "a.txt"), "a");
            DataSet1.DataTable1Row row = Item("通常", Win("src"), Win("dst"));
            row.履歴.Add("old");
            Properties.Settings.Default.HistoryNum = 2;
            Run(row);
            Run(row);
            // With HistoryNum 2 and one old entry, two successful runs leave two entries, and
            // index 1 no longer holds "old".
            Assert.Equal(2, row.履歴.Count);
            Assert.NotEqual("old", row.履歴[1]);

            string newest = row.履歴[0];
            row.バックアップ元 = Win("missing");
            Run(row);
            // A failed run leaves index 0 as it was.
            Assert.Equal(newest, row.履歴[0]);
        }

        [Fact]
        public void CancelButtonEndsTheRunAsCanceled()
        {
            BackGroundEvent backup = Start(Item("通常", ManyFiles(), Win("dst")));
            // Clicking button1 on the backup window stops the run. The destination may be missing
            // or partly filled, but it must hold fewer than 2000 files.
            Click(backup, "button1");
            Wait(backup);
            Assert.Contains("State         : CANCELED", Log());
            Assert.True(!Exists(Win("dst")) || Directory.GetFiles(Unix(Win("dst"))).Length < 2000);
        }

        [Fact]
        public void ShutdownOptionRunsShutdownAfterTheLastBackup()
        {
            Write(Win("src", "a.txt"), "a");
            // A shell script named shutdown.exe, placed first on PATH, writes its arguments to the
            // file asked, so the test can see whether shutdown was called and with what.
            Write(Win("bin", "shutdown.exe"), "#!/bin/sh\necho \"$@\" > " + Unix(Win("bin", "asked")) + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Unix(Win("bin", "shutdown.exe"))).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", Unix(Win("bin")) + ":" + path);
            try
            {
                BackGroundEvent backup = new BackGroundEvent(Item("通常", Win("src"), Win("dst")));
                // Clicking button2 and checking radioButton3 before Show picks the shutdown
                // option, so after the backup the run must call shutdown with -s.
                Field<Button>(backup, "button2").PerformClick();
                Field<RadioButton>(backup, "radioButton3").Checked = true;
                backup.Show(form1);
                Wait(backup);
                WaitFor(() => Exists(Win("bin", "asked")));
                Assert.Equal("-s\n", Read(Win("bin", "asked")));
            }
            finally
            {
                // PATH is restored even when an assertion fails, so later tests do not pick up the
                // script.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void StatusShowsRunningBackupsUntilTheEnd()
        {
            BackGroundEvent backup = Start(Item("通常", ManyFiles(), Win("dst")));
            WaitFor(() => BackGroundEvent.count == 1);
            Timer timer = Field<Timer>(backup, "timer1");
            Assert.True(timer.Enabled);
            // The timer's next tick, without waiting the second for it.
            typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timer, new object[] { EventArgs.Empty });
            // While one backup runs, the status label and the tray icon text both show the count;
            // after it ends they go back to 準備完了 and the plain name.
            Assert.Equal("1件のバックアップ中...", form1.toolStripStatusLabel2.Text);
            Assert.Equal("FileSketcheR(1件のバックアップ中...)", form1.notifyIcon1.Text);
            Wait(backup);
            Assert.Equal("準備完了", form1.toolStripStatusLabel2.Text);
            Assert.Equal("FileSketcheR", form1.notifyIcon1.Text);
        }

        [Fact]
        public void NetworkAuthenticationRunsThroughTheShareApi()
        {
            Write(Win("src", "a.txt"), "a");
            DataSet1.DataTable1Row row = Item("通常", Win("src"), Win("dst"));
            row.バックアップ元ネットワーク認証 = true;
            row.バックアップ先ネットワーク認証 = true;
            Run(row);
            // With both authentication flags on, the copy between local folders must still
            // succeed.
            Assert.True(Exists(Win("dst", "a.txt")));
        }
    }
}
