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
        static Ui()
        {
            // The log and the settings go to a folder of the tests' own, not the user's.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "fs-test-data"));
        }

        protected readonly string dir = Path.Combine(Path.GetTempPath(), "fs-test-" + Guid.NewGuid().ToString("N"));
        protected readonly string logPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FileSketcheR", "Log.txt");
        protected readonly Form1 form1;

        protected Ui()
        {
            Directory.CreateDirectory(dir);
            // The backup's worker reports back through this thread's context, as under Application.Run.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Properties.Settings.Default.Log = 2;
            Properties.Settings.Default.ZipSetting = 0;
            Properties.Settings.Default.HistoryNum = 10;
            form1 = new Form1();
            form1.Show();
            File.Delete(logPath);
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

        protected static string Unix(string winPath)
        {
            return winPath.Replace('\\', '/');
        }

        protected static void Write(string winPath, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Unix(winPath)));
            File.WriteAllText(Unix(winPath), text);
        }

        /// <summary>A source folder of 2000 files, whose run lasts long enough to be cancelled.</summary>
        protected string ManyFiles()
        {
            for (int i = 0; i < 2000; i++)
            {
                Write(Win("many", i + ".txt"), "x");
            }
            return Win("many");
        }

        protected static string Read(string winPath)
        {
            return File.ReadAllText(Unix(winPath));
        }

        protected static bool Exists(string winPath)
        {
            return File.Exists(Unix(winPath)) || Directory.Exists(Unix(winPath));
        }

        protected string Log()
        {
            return File.ReadAllText(logPath, System.Text.Encoding.GetEncoding("shift_jis"));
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
            return Wait(Start(row));
        }

        protected BackGroundEvent Start(DataSet1.DataTable1Row row)
        {
            BackGroundEvent backup = new BackGroundEvent(row);
            backup.Show(form1);
            return backup;
        }

        protected static BackGroundEvent Wait(BackGroundEvent backup)
        {
            WaitFor(() => backup.IsDisposed);
            return backup;
        }

        /// <summary>
        /// Waits for the preview of a running backup and answers it with its OK or キャンセル button.
        /// The preview is drawn on the backup's thread, so this thread stops drawing while it is open:
        /// libgdiplus crashes when two threads draw at once.
        /// </summary>
        protected static PreviewList AnswerPreview(bool ok)
        {
            PreviewList preview = null;
            DateTime end = DateTime.Now.AddSeconds(30);
            while ((preview = Open<PreviewList>()) == null)
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(10);
            }
            Button button = (Button)(ok ? preview.AcceptButton : preview.CancelButton);
            preview.Invoke(new MethodInvoker(button.PerformClick));
            return preview;
        }

        protected static T Open<T>() where T : Form
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.GetType() == typeof(T))
                {
                    return (T)form;
                }
            }
            return null;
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

        /// <summary>
        /// Clicks a window's button through its Click event. Mono disables every window while a dialog
        /// is open, where PerformClick does nothing.
        /// </summary>
        protected static void Click(Form form, string button)
        {
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Button>(form, button), new object[] { EventArgs.Empty });
        }

        protected static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }
    }
}
