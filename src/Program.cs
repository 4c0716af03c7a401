/*
 * Starts the application: it builds the main form, upgrades saved settings while the version flag
 * is set, and loads one table row per stored profile. It then exits if another instance holds the
 * named mutex, honours a "-s" switch, and optionally shows an update window. Finally it runs the
 * form's message loop.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace FileSketcheR{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            Form1 form1 = new Form1();
            //バージョンを比較
            if (Properties.Settings.Default.IsVersionDefault)
            {
                Console.WriteLine("***バージョンが変わったので前のバージョンの設定の読み込みをします***");
                //バージョン違うから設定をUpgrade
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.IsVersionDefault = false;
            }

            //プロファイル数だけデータテーブルに追加
            for (int i = 0; i < Properties.Settings.Default.ProfileNum; i++)
            {
                Profiles p=new Profiles();
                // The key picks which stored profile this instance reads, so ProfileNum 3 loads
                // keys "0", "1" and "2".
                p.SettingsKey = i.ToString();
                // Arguments must follow DataTable1's column order; both network passwords are
                // decrypted with the form's EncryptPass before entering the table.
                form1.dataSet1.DataTable1.AddDataTable1Row
                    (
                    p.アイテム名
                    , p.モード
                    , p.バックアップ元
                    , p.バックアップ先
                    , p.自動バックアップ
                    , p.自動バックアップ単位
                    , p.自動バックアップ間隔
                    , p.自動バックアップ時刻
                    , p.自動バックアップ次回
                    , p.プレビュー
                    , p.結果画面
                    , p.テーマアイコン
                    , p.テーマカラー
                    , p.除外パス
                    , p.履歴
                    , p.世代バックアップ数
                    , p.バックアップ元ネットワーク認証
                    , p.バックアップ元ネットワーク認証ユーザー名
                    , form1.DecryptString(p.バックアップ元ネットワーク認証パスワード,form1.EncryptPass)
                    , p.バックアップ先ネットワーク認証
                    , p.バックアップ先ネットワーク認証ユーザー名
                    , form1.DecryptString(p.バックアップ先ネットワーク認証パスワード,form1.EncryptPass)
                    );
            }

            // The name is shared across processes. WaitOne(0) returns at once, giving false when
            // another process already owns the mutex.
            Mutex mutex = new System.Threading.Mutex(false, "FileSketcheR");
            if (!mutex.WaitOne(0, false))
            {
                // The form built above is never run here, so its tray icon is hidden before this
                // instance returns.
                form1.notifyIcon1.Visible = false;
                MessageBox.Show("すでに起動しています。", "FileSketcheR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            foreach (string arguments in Environment.GetCommandLineArgs())
            {
                // Compared in lower case, so "-S" also starts minimized and hidden from the
                // taskbar.
                if (arguments.ToLower() == "-s")
                {
                    form1.WindowState = FormWindowState.Minimized;
                    form1.ShowInTaskbar = false;
                }
            }
            
            if (Properties.Settings.Default.UpdateCheck)
            {
                Console.WriteLine("アップデートをチェック");
                Update update = new Update();
                // The update window is shown only when updateState is 0; any other value disposes
                // it unshown.
                if (update.updateState == 0)
                {
                    update.Show();
                }else
                {
                    update.Dispose();
                }
            }
            Application.Run(form1);

            // Released only after the main form's loop ends.
            mutex.ReleaseMutex();
        }
    }
}
