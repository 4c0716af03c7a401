using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FileSketcheR.Tests
{
    /// <summary>
    /// Starts the main window as Program does and runs items the way the program runs them.
    /// Folders are handed to the items with backslashes, as a user types them under MONO_IOMAP=all.
    /// </summary>
    public abstract class Ui : IDisposable
    {
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "fs-test-" + Guid.NewGuid().ToString("N"));
        protected readonly Form1 form1;

        protected Ui()
        {
            Directory.CreateDirectory(dir);
            // The backup's worker reports back through this thread's context, as in Application.Run.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Properties.Settings.Default.Log = 2;
            Properties.Settings.Default.ZipSetting = 0;
            Properties.Settings.Default.HistoryNum = 10;
            form1 = new Form1();
            form1.Show();
        }

        public void Dispose()
        {
            foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
            {
                form.Dispose();
            }
            Directory.Delete(dir, true);
        }

        /// <summary>A path under this test's folder, written with backslashes.</summary>
        protected string Win(params string[] parts)
        {
            return Path.Combine(dir, Path.Combine(parts)).Replace('/', '\\');
        }

        protected string Unix(string winPath)
        {
            return winPath.Replace('\\', '/');
        }

        protected void Write(string winPath, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Unix(winPath)));
            File.WriteAllText(Unix(winPath), text);
        }

        /// <summary>Adds an item to the main window's list with the grid's defaults, preview and result windows off.</summary>
        protected DataSet1.DataTable1Row Item(string mode, string from, string to)
        {
            DataSet1.DataTable1Row row = (DataSet1.DataTable1Row)form1.dataSet1.DataTable1.NewRow();
            row.アイテム名 = "test";
            row.モード = mode;
            row.バックアップ元 = from;
            row.バックアップ先 = to;
            row.プレビュー = false;
            row.結果画面 = false;
            form1.dataSet1.DataTable1.Rows.Add(row);
            return row;
        }

        /// <summary>Runs one item in its own window owned by the main window, and waits for the end.</summary>
        protected BackGroundEvent Run(DataSet1.DataTable1Row row)
        {
            BackGroundEvent backup = new BackGroundEvent(row);
            backup.Show(form1);
            WaitFor(() => backup.IsDisposed);
            return backup;
        }

        protected static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }
    }
}
