/*
 * Runs one backup item in a small progress window. Load starts a BackgroundWorker whose DoWork
 * scans the source and destination, may show a preview dialog, and then copies, zips, removes
 * extra destination entries or deletes old versions, depending on the row's mode. The worker fills
 * the shared lists and stateFlag. ProgressChanged and RunWorkerCompleted run on the UI thread:
 * they show progress and a result window, append the log, drop network connections and close the
 * form. The static count, allCanceller and radioButtonSelected are shared by every open window, so
 * the sleep block and the sleep/shutdown option are handled when the last running backup finishes.
 * stateFlag moves from 0 to 1 (success), 2 (canceled) or 3 (failure), and isEnd turns a non-zero
 * flag into log text.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Ionic.Zip;
using System.Runtime.InteropServices;
namespace FileSketcheR
{
    /// <summary>
    /// Each instance handles one DataTable1Row. The constructor only stores the row, and the work
    /// starts in the Load handler, so the form has to be shown for the backup to begin.
    /// </summary>
    public class BackGroundEvent : Form
    {
        #region import

        /// <summary>
        /// スリープを防ぐための変数
        /// </summary>
        [Flags()]
        public enum ExecutionState : uint
        {
            Null = 0x00000000,
            SystemRequired = 0x00000001,
            DisplayRequired = 0x00000002,
            /// <summary>
            /// With Continuous, a state lasts until the next call on the same thread. Load adds
            /// SystemRequired to keep the machine from idle sleep, and RunWorkerCompleted of the last
            /// running backup resets to Continuous alone. Both handlers run on the UI thread.
            /// </summary>
            Continuous = 0x80000000
        }

        /// <summary>
        /// スリープを防ぐdllimport
        /// </summary>
        /// <param name="esFlags"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern ExecutionState SetThreadExecutionState(
            ExecutionState esFlags);

        /// <summary>
        /// 接続構造体
        /// </summary>
        internal struct NETRESOURCE
        {
            /// <summary>
            /// The fields keep the Win32 NETRESOURCE order because the struct is passed by ref with
            /// sequential layout. The four strings are marshaled as UTF-16 pointers to match the
            /// Unicode entry point.
            /// </summary>
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpLocalName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpRemoteName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpComment;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpProvider;
        }

        //WindowsAPI ネットワーク切断
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetCancelConnection2(
            string lpName,
            int dwFlags,
            bool fForce);

        //WindowsAPI ネットワーク接続
        //resource.dwScope, resource.dwType, resource.dwDisplayType, resource.dwUsageはRESOURCETYPE_DISK=１
        //resource.lpLocalNameだけはAPIを使うならこれはマウントするドライブ名
        //resource.lpRemoteName, null, username, passwordはそれぞれバックアップ先、バックアップ先パスワード、ユーザーネーム 
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(
            ref NETRESOURCE lpNetResource,
            string lpPassword,
            string lpUsername,
            int dwFlags
        );

        #endregion

        #region variable

        //ArrayList : リサイズ可能な配列
        private ArrayList backupList = new ArrayList();
        /// <summary>
        /// Holds Mirroringinfo entries from GetMirroringInfo, files first and then folders.
        /// Mirroring deletes them in that order.
        /// </summary>
        private ArrayList MirroringList = new ArrayList();
        /// <summary>
        /// Holds full path strings filled by GetGenerationBackupInfo: surplus dated versions plus
        /// any copy at the plain mirrored path. Delete removes them only after Backup has run.
        /// </summary>
        private ArrayList DeleteList = new ArrayList();
        /// <summary>
        /// Source paths whose copy or zip entry failed. RunWorkerCompleted chooses the result
        /// window by whether this list and the next are empty, and isEnd writes both into errorLog.
        /// </summary>
        private ArrayList BackupErrorList = new ArrayList();
        /// <summary>
        /// Paths that Mirroring or Delete could not remove.
        /// </summary>
        private ArrayList MirroringAndDeleteErrorList = new ArrayList();

        //Tableの行、<-これがバックアップアイテムそのもの。いろんなデータとかが入っている
        private DataSet1.DataTable1Row dataRow;

        //内部操作専用変数群
        public static bool allCanceller = false;                     //実行中のすべてのバックアップを中止するフラグ
        /// <summary>
        /// Number of backups running across all windows. DoWork raises it with
        /// Interlocked.Increment and RunWorkerCompleted lowers it; only the window that brings it
        /// to 0 runs the end option and resets the shared flags.
        /// </summary>
        public static int count = 0;                                //バックアップ数を記録する変数
        /// <summary>
        /// 0 while running, then 1 success, 2 canceled or 3 failure, as isEnd's switch reads it.
        /// The scan and copy loops set 2 themselves when they see a cancel request.
        /// </summary>
        private int stateFlag = 0;                                  //現在の状態
        /// <summary>
        /// Phase caption that ProgressChanged puts after the percentage in the title bar.
        /// </summary>
        private string ThisText = "";                               //「○○のバックアップチェック」という言葉を入れる箱

        //ラジオボタン選択の状態を記録する変数
        private static int radioButtonSelected = 0;

        //コマンドラインや自動バックアップで使える、エラーをすべて無視してバックアップを行うフラグ
        public bool SilentMode = false;                             //有効にすると、プレビューや結果画面を出さずにバックアップが実行される

        //ログ記録用変数
        public string startingTime = "";                            //ログの開始時間を記録する変数
        /// <summary>
        /// Header block rebuilt by isEnd on each call: item name, mode, auto-backup setting, both
        /// paths, and start and finish times.
        /// </summary>
        public string log1 = "";                                    //ログ1
        /// <summary>
        /// The single State line written by isEnd.
        /// </summary>
        public string log2 = "";                                    //ログ2
        /// <summary>
        /// Copied source paths, one indented line each, added by Backup or ZipBackup. isEnd puts
        /// the CopiedList heading in front of them.
        /// </summary>
        public string backupLog = "";                               //バックアップ中のログ
        /// <summary>
        /// Paths removed by Mirroring or Delete; isEnd puts the DeletedList heading in front of
        /// them.
        /// </summary>
        public string deleteLog = "";                               //ミラーリング・世代管理で削除したファイルのログ
        /// <summary>
        /// Filled by isEnd from both error lists. writingLog includes it only when the Log setting
        /// is 2.
        /// </summary>
        public string errorLog = "";                                //エラーログ

        //GUIパーツのインスタンス
        private IContainer components;

        //オプション表示フラグ
        private bool VisibleFlag = false;

        //タイトルバーアニメ用変数
        private int Cycle_Anime = 0;

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Ticks every second while the worker runs and animates the tray icon; it is enabled in
        /// Load and stopped in RunWorkerCompleted.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolTip toolTip1;

        //zip圧縮バックアップ用ファイル名保存変数
        private string ToZipFile = "";

        //zip圧縮フラグ
        private bool zipBackupFlag = false;

        //安全にスレッドを終了するフラグ
        private bool RunWorkerCompleted = false;

        #endregion

        #region 基本動作・フォーム操作系
        /// <summary>
        /// バックアップ画面起動時の処理
        /// </summary>
        /// <param name="row"></param>
        public BackGroundEvent(DataSet1.DataTable1Row row)
        {
            // Wires up the controls and the worker handlers. Nothing runs until Load, so dataRow,
            // set next, is in place before DoWork reads it.
            InitializeComponent();

            //表示するバックアップアイテムの宣言
            dataRow = row;
        }

        /// <summary>
        /// この画面が開き次第バックアップを始められるように調整する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackGroundEvent_Load(object sender, EventArgs e)
        {
            //終了オプションがなし (== - 0)のとき、画面起動時にオプションが表示されないように
            if (radioButtonSelected == 0)
            {
                // With no end option chosen, the options panel starts hidden and the form shrinks
                // to 170. If another window already picked sleep or shutdown, the static value is
                // non-zero and this window opens with the options showing.
                VisibleFlag = false;
                label2.Visible = false;
                label3.Visible = false;
                radioButton1.Visible = false;
                radioButton2.Visible = false;
                radioButton3.Visible = false;
                // After sizing, the handler returns if the worker is already busy. Otherwise it
                // applies the row's theme color, starts the icon timer, blocks idle sleep and
                // starts DoWork on a pool thread.
                this.Size = new Size(this.Size.Width, 170);
            }

            //ワーカーが実行されていたらリターン
            if (backgroundWorker1.IsBusy) return;

            //フォームの色を決定
            this.BackColor = dataRow.テーマカラー;

            //タイマーを有効に
            timer1.Enabled = true;

            //スリープを無効に
            SetThreadExecutionState(ExecutionState.Continuous |
                                  ExecutionState.SystemRequired);
            //バックグラウンド処理開始
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// ”キャンセル”ボタンを押した時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            //バックグラウンド処理にキャンセル命令を投げる
            backgroundWorker1.CancelAsync();
        }

        /// <summary>
        /// 閉じるとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackGroundEvent_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            //親が閉じられたときはキャンセルしない
            if (e.CloseReason == CloseReason.FormOwnerClosing)
            {
                // A close caused by the owner form closing is refused here, so this window and its
                // worker keep going.
                e.Cancel = true;
                return;
            }
            //バックグラウンド処理が動いていたらキャンセルしない、実行する
            if (!RunWorkerCompleted)
            {
                // Until RunWorkerCompleted has finished, any close attempt becomes a cancel
                // request. The worker stops at its next check, then RunWorkerCompleted sets the
                // flag and calls Close again, and that close goes through.
                e.Cancel = true;
                backgroundWorker1.CancelAsync();
            }
        }

        #endregion

        #region GUI操作系
        /// <summary>
        /// オプションを表示させる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            //読み込む前なら
            if (!VisibleFlag)
            {
                // VisibleFlag records whether the options panel is showing. This branch reveals
                // the panel and grows the form to at least 245 high so the radio buttons and the
                // note fit.
                VisibleFlag = true;
                label2.Visible = true;
                label3.Visible = true;
                radioButton1.Visible = true;
                radioButton2.Visible = true;
                radioButton3.Visible = true;
                if (this.Size.Height < 245)
                {
                    this.Size = new Size(this.Size.Width, 245);
                }
            }
            //読み込んだ後なら
            else
            {
                // Hiding the panel shrinks the form back to 170, the same height Load uses when no
                // option is chosen.
                VisibleFlag = false;
                label2.Visible = false;
                label3.Visible = false;
                radioButton1.Visible = false;
                radioButton2.Visible = false;
                radioButton3.Visible = false;
                //オプションないときは範囲が狭まるように
                if (this.Size.Height > 170)
                {
                    this.Size = new Size(this.Size.Width, 170);
                }
            }
        }

        /// <summary>
        /// ラジオボタン１が押されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // radioButtonSelected is static, so this choice is shared by every open backup window
            // and read by the RunWorkerCompleted of whichever run finishes last. The value 0 also
            // lets DoWork show the preview.
            if (radioButton1.Checked)
            {
                //呼び出したクラスを"0"するとオプションを表示する画面が表示されなくなる
                radioButtonSelected = 0;
            }
        }

        /// <summary>
        /// スリープラジオボタンが押されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                // 1 asks the last finishing run to suspend the machine. Any non-zero value also
                // makes DoWork skip the preview.
                radioButtonSelected = 1;
            }
        }

        /// <summary>
        /// PC終了ラジオボタンが押されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton3.Checked)
            {
                // 2 asks the last finishing run to start shutdown.exe -s.
                radioButtonSelected = 2;
            }
        }

        #endregion

        #region タイマーでの巡回。タイトルバーのアニメや、スレッドが終了したときの操作
        /// <summary>
        /// タイトルバー回転コード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Every running window has its own timer, and each tick writes the shared count into
            // the tray tooltip and status bar, so all windows show the same figure.
            Form1.Form1Instance.notifyIcon1.Text = "FileSketcheR" + "(" + count.ToString() + "件のバックアップ中...)";
            Form1.Form1Instance.toolStripStatusLabel2.Text = count.ToString() + "件のバックアップ中...";
            // Cycle_Anime counts ticks and its remainder picks one of four frames. Ticks 0, 1, 2
            // and 3 show frames 1 to 4, and tick 4 starts again at frame 1, so one turn takes four
            // seconds at the 1000 ms interval.
            switch (Cycle_Anime++ % 4)
            {
                case 0:
                    Form1.Form1Instance.notifyIcon1.Icon = Properties.Resources.Icon_Cycle_1;
                    break;
                case 1:
                    Form1.Form1Instance.notifyIcon1.Icon = Properties.Resources.Icon_Cycle_2;
                    break;
                case 2:
                    Form1.Form1Instance.notifyIcon1.Icon = Properties.Resources.Icon_Cycle_3;
                    break;
                case 3:
                    Form1.Form1Instance.notifyIcon1.Icon = Properties.Resources.Icon_Cycle_4;
                    break;
            }



        }
        #endregion

        #region バックアップや差分チェック
        #region バッググラウンド処理の全制御
        /// <summary>
        /// 比較 → プレビュー → バックアップ → ミラーリング → 世代管理やZIP圧縮の削除処理をする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            //バックアップ開始日時を記録
            startingTime = System.DateTime.Now.ToString();

            //バックアップ数を加算して
            System.Threading.Interlocked.Increment(ref count);

            //ZIP圧縮 : 常にすべてを圧縮のみ- 0
            if (Properties.Settings.Default.ZipSetting == 0)
            {
                // ZipSetting 0 forces a full archive on every run. Otherwise GetZipBackupInfo sets
                // the flag only when the archive is missing or some source file is newer than it.
                zipBackupFlag = true;
            }

            //バックアップ元がネットワーク認証で来る場合の処理
            if (dataRow.バックアップ元ネットワーク認証)
            {
                //構造体の宣言
                NETRESOURCE resource = new NETRESOURCE();

                //構造体としてのAPIの設定
                resource.dwScope = 0;
                // dwType 1 asks for a disk resource, and the empty lpLocalName makes a connection
                // without a drive letter for the UNC path itself. Any existing connection to the
                // path is first cancelled with force, and then the row's credentials are used. If
                // the path is still unreachable afterwards, the scan's Directory call on it throws
                // and the catch below marks the run as failed.
                resource.dwType = 1;
                resource.dwDisplayType = 0;
                resource.dwUsage = 0;
                resource.lpLocalName = "";
                resource.lpRemoteName = dataRow.バックアップ元;       //ここが入力すべきパス
                resource.lpProvider = "";

                //接続されていたら解除して再接続する
                WNetCancelConnection2(dataRow.バックアップ元, 0, true);
                //接続を確立する、指定できるのはパスワードとアカウントのみでフリーパスは"null"で指定できる。
                WNetAddConnection2(ref resource,
                         dataRow.バックアップ元ネットワーク認証パスワード,
                         dataRow.バックアップ元ネットワーク認証ユーザー名,
                         0);
            }

            ////ネットワーク認証で来る場合の処理
            if (dataRow.バックアップ先ネットワーク認証)
            {
                //構造体の宣言
                NETRESOURCE resource = new NETRESOURCE();

                //構造体としてのAPIの設定
                resource.dwScope = 0;
                // Same connection step for the destination share, which the scans, copies and
                // deletions all use.
                resource.dwType = 1;
                resource.dwDisplayType = 0;
                resource.dwUsage = 0;
                resource.lpLocalName = "";
                resource.lpRemoteName = dataRow.バックアップ先;
                resource.lpProvider = "";

                //接続されていたら解除して再接続する
                WNetCancelConnection2(dataRow.バックアップ先, 0, true);
                //接続を確立する、指定できるのはパスワードとアカウントのみでフリーパスは"null"で指定できる。
                WNetAddConnection2(ref resource,
                         dataRow.バックアップ先ネットワーク認証パスワード,
                         dataRow.バックアップ先ネットワーク認証ユーザー名,
                         0);
            }

            // Everything from the scans to the history update runs inside this try. Any exception,
            // from an unknown mode to a missing source folder, ends the run as a failure in the
            // catch.
            try
            {
                //最初の比較を開始
                ThisText = "「" + dataRow.アイテム名 + "」のバックアップチェック";

                // The first scan fills backupList with Backupinfo entries to copy. 通常 and ミラーリング
                // share GetBackupInfo, 世代管理 also fills DeleteList, and ZIP圧縮 lists every
                // non-excluded file and decides zipBackupFlag.
                switch (dataRow.モード)
                {
                    //Kind 1
                    case "通常":
                        backupList.AddRange(GetBackupInfo());
                        break;

                    //Kind 2
                    case "ミラーリング":
                        backupList.AddRange(GetBackupInfo());
                        break;

                    //Kind 3
                    case "世代管理":
                        backupList.AddRange(GetGenerationBackupInfo());
                        break;

                    //Kind 4
                    case "ZIP圧縮":
                        backupList.AddRange(GetZipBackupInfo());
                        break;

                    //それ以外の選択をしていたら？
                    default:
                        // An unknown mode throws here, and the catch turns that into stateFlag 3.
                        throw new NotSupportedException();
                }


                //終了チェック
                if (isEnd(stateFlag))
                {
                    // A scan that saw a cancel request has already set stateFlag to 2. isEnd then
                    // builds the CANCELED log and the method returns, so no later phase runs. The
                    // same check follows every phase below.
                    return;
                }

                //差分チェックその２
                ThisText = "「" + dataRow.アイテム名 + "」のミラーリングチェック";

                // Only ミラーリング gets this second scan, which walks the destination looking for
                // entries missing from the source.
                switch (dataRow.モード)
                {
                    //Kind 2
                    case "ミラーリング":
                        MirroringList.AddRange(GetMirroringInfo());
                        break;
                }

                //終了チェック
                if (isEnd(stateFlag))
                {
                    return;
                }

                //プレビューへ

                //自動バックアップ中はプレビューさせない
                //サイレントモードのときもプレビューさせない
                //ラジオボタン２あるいは３でもプレビューさせない
                if (dataRow.プレビュー == true && radioButtonSelected == 0 && !SilentMode)
                {
                    // For 世代管理, DeleteList is already filled by GetGenerationBackupInfo, so the
                    // preview shows the planned deletions together with the copies.
                    switch (dataRow.モード)
                    {
                        //Kind 1
                        case "通常":
                            //ミラーリングとか世代とかZIP圧縮の比較を含んでいないので、まずは新規バックアップリストから
                            PreviewList PreviewListform_kind1 = new PreviewList(backupList, null, "通常");
                            // The preview is shown modally from the worker thread, so the worker
                            // waits here until the dialog closes. Cancel marks the run as canceled
                            // before anything is copied or deleted.
                            PreviewListform_kind1.Text = "「" + dataRow.アイテム名 + "」のプレビュー" + "  -  FileSketcheR";
                            PreviewListform_kind1.BackColor = this.BackColor;
                            PreviewListform_kind1.ShowDialog();
                            //ユーザーがキャンセルを押したら処理を中止する
                            if (PreviewListform_kind1.DialogResult == DialogResult.Cancel)
                            {
                                stateFlag = 2;
                            }
                            PreviewListform_kind1.Dispose();
                            break;

                        //Kind 2
                        case "ミラーリング":
                            //まずは新規バックアップリストから
                            PreviewList PreviewListform_kind2 = new PreviewList(backupList, MirroringList, "ミラーリング");
                            // ミラーリング passes MirroringList as the second list, so the preview shows
                            // the files and folders to be removed next to the copies.
                            PreviewListform_kind2.Text = "「" + dataRow.アイテム名 + "」のプレビュー" + "  -  FileSketcheR";
                            PreviewListform_kind2.BackColor = this.BackColor;
                            PreviewListform_kind2.ShowDialog();
                            //ユーザーがキャンセルを押したら処理を中止する
                            if (PreviewListform_kind2.DialogResult == DialogResult.Cancel)
                            {
                                stateFlag = 2;
                            }
                            PreviewListform_kind2.Dispose();
                            break;

                        //Kind 3
                        case "世代管理":
                            //まずは新規バックアップリストから
                            PreviewList PreviewListform_kind3 = new PreviewList(backupList, DeleteList, "世代管理");
                            PreviewListform_kind3.Text = "「" + dataRow.アイテム名 + "」のプレビュー" + "  -  FileSketcheR";
                            PreviewListform_kind3.BackColor = this.BackColor;
                            PreviewListform_kind3.ShowDialog();
                            //ユーザーがキャンセルを押したら処理を中止する
                            if (PreviewListform_kind3.DialogResult == DialogResult.Cancel)
                            {
                                stateFlag = 2;
                            }
                            PreviewListform_kind3.Dispose();
                            break;

                        //Kind 4
                        case "ZIP圧縮":
                            //ZIP圧縮を２回やっていたら元ファイルが残っていてバックアップできないので
                            if (!zipBackupFlag)
                            {
                                // When no source is newer than the existing archive and ZipSetting
                                // is not 0, the list is emptied before the preview shows it, and
                                // ZipBackup is skipped below.
                                backupList.Clear();
                            }
                            // The zip preview gets no second list, since this mode deletes
                            // nothing.
                            PreviewList PreviewListform_kind4 = new PreviewList(backupList, null, "ZIP圧縮");
                            PreviewListform_kind4.Text = "「" + dataRow.アイテム名 + "」のプレビュー" + "  -  FileSketcheR";
                            PreviewListform_kind4.BackColor = this.BackColor;
                            PreviewListform_kind4.ShowDialog();
                            //ユーザーがキャンセルを押したら処理を中止する
                            if (PreviewListform_kind4.DialogResult == DialogResult.Cancel)
                            {
                                stateFlag = 2;
                            }
                            PreviewListform_kind4.Dispose();
                            break;

                        //それ以外の選択をしていたら？
                        default:
                            // Not reached for modes the first switch accepted, because both
                            // switches take the same four names.
                            throw new NotSupportedException();
                    }

                    //終了チェック
                    if (isEnd(stateFlag))
                    {
                        // A Cancel in the preview stops the run here with stateFlag 2, before any
                        // file is written.
                        return;
                    }
                }



                //バックアップ開始
                ThisText = "バックアップ中...";

                // ZIP mode uses ZipBackup. All other modes copy with Backup, where ToPath is the
                // mirrored path or the dated version path.
                switch (dataRow.モード)
                {
                    //Kind 4
                    case "ZIP圧縮":
                        //新しいファイルが無ければアーカイブはそのまま残す
                        if (zipBackupFlag)
                        {
                            // When zipBackupFlag is false, the existing archive is left as it is
                            // and nothing is added to BackupErrorList or backupLog.
                            BackupErrorList.AddRange(ZipBackup());
                        }
                        break;

                    default:
                        // Backup returns the source paths that failed and keeps going past them. A
                        // partial copy therefore still moves on to the mirroring and deletion
                        // phases unless a cancel arrived.
                        BackupErrorList.AddRange(Backup());
                        break;
                }


                //終了チェック
                if (isEnd(stateFlag))
                {
                    return;
                }

                //ミラーリング開始
                ThisText = "ミラーリング中...";

                switch (dataRow.モード)
                {
                    //Kind 2
                    case "ミラーリング":
                        // Mirroring runs only after the copies, so destination entries are removed
                        // only when the copy phase ended without a cancel.
                        MirroringAndDeleteErrorList.AddRange(Mirroring());
                        break;
                }

                //終了チェック
                if (isEnd(stateFlag))
                {
                    return;
                }




                //ファイルの整理開始
                ThisText = "ファイルの整理中...";

                switch (dataRow.モード)
                {
                    //Kind 3
                    case "世代管理":
                        // For 世代管理, DeleteList is processed only after the new dated copies exist.
                        // A cancel during Backup returns above and leaves every old version in
                        // place.
                        MirroringAndDeleteErrorList.AddRange(Delete());
                        break;
                }

                //終了チェック
                if (isEnd(stateFlag))
                {
                    return;
                }

                // History takes the time of completion, while startingTime is taken at the start.
                // It is kept newest first and trimmed to HistoryNum. With HistoryNum 5 and 5
                // entries, the insert makes 6 and the oldest is removed.

                //Dateリストに履歴を保存
                dataRow.履歴.Insert(0, DateTime.Now.ToString());

                while (dataRow.履歴.Count > Properties.Settings.Default.HistoryNum)
                {
                    // If HistoryNum is 0 or below, the loop removes every entry, including the one
                    // just added.
                    dataRow.履歴.RemoveAt(dataRow.履歴.Count - 1);
                }
                
                //Flag State : "Stable"
                stateFlag = 1;
                // isEnd with flag 1 writes the SUCCESS log. Its result is not needed because the
                // method ends here anyway.
                isEnd(stateFlag);
            }
            catch (Exception)
            {
                //バックアップ途中でエラーが出たら、自動バックアップ設定中であれば停止させる
                if (dataRow.自動バックアップ)
                {
                    // A failure clears the row's auto-backup flag before the main form is
                    // refreshed. A row without auto backup is left unchanged.
                    dataRow.自動バックアップ = false;
                    Form1.Form1Instance.RefreshAll();
                }
                //Flag State : "error"
                stateFlag = 3;
                // isEnd builds the FAILURE log. The exception itself is dropped, so the log's
                // error list holds only per-file failures collected before it.
                isEnd(stateFlag);
            }
        }
        #endregion

        #region バックアップ終了後の処理

        /// <summary>
        /// バックアップ終了処理
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        private bool isEnd(int flag)
        {
            //フラグがあったら
            if (flag != 0)
            {
                //ここからログ作成
                log1 = "Item Name     : " + dataRow.アイテム名 + "\r\n" + "Mode          : " + dataRow.モード + "\r\n";

                //自動バックアップ可否によって内容を変える
                if (dataRow.自動バックアップ == false)
                {
                    // Auto Backup shows 無効 when auto backup is off; otherwise the interval is
                    // followed directly by the unit, with no space.
                    log1 += "Auto Backup   : 無効" + "\r\n";
                }
                else
                {
                    log1 += "Auto Backup   : " + dataRow.自動バックアップ間隔 + dataRow.自動バックアップ単位 + "\r\n";
                }

                // Finish Time is read when isEnd runs, so for a cancel it is the moment the cancel
                // was noticed, not when the work would have ended.
                log1 +=
                          "From          : " + dataRow.バックアップ元 + "\r\n"
                        + "To            : " + dataRow.バックアップ先 + "\r\n"
                        + "Starting Time : " + startingTime + "\r\n"
                        + "Finish Time   : " + System.DateTime.Now + "\r\n";


                // Any flag other than 1 to 3 throws FormatException. Inside DoWork's try, that
                // sends the run to the failure path.
                switch (flag)
                {
                    //Stable
                    case 1:
                        log2 = "State         : SUCCESS" + "\r\n";
                        break;

                    //Canceled
                    case 2:
                        log2 = "State         : CANCELED" + "\r\n";
                        break;

                    //Fail
                    case 3:
                        log2 = "State         : FAILURE" + "\r\n";
                        break;

                    default:
                        throw new FormatException();
                }

                // The headings go in front of lines that Backup, ZipBackup, Mirroring and Delete
                // already appended, so each heading sits above its own entries even though it is
                // added last.
                backupLog = "CopiedList    :" + "\r\n" + backupLog;

                deleteLog = "DeletedList   :" + "\r\n" + deleteLog;

                // errorLog is appended to rather than replaced, so a second call adds a second
                // ErrorList block.
                errorLog += "ErrorList     :" + "\r\n";

                // Copy failures are listed first and failed deletions after them, each indented by
                // four spaces.
                foreach (string error in BackupErrorList)
                {
                    errorLog += ("    " + error + "\r\n");
                }

                foreach (string error in MirroringAndDeleteErrorList)
                {
                    errorLog += ("    " + error + "\r\n");
                }

                // true tells DoWork the run is over and it should return.
                return true;
            }
            return false;
        }
        #endregion

        #region 差分チェック
        /// <summary>
        /// 差分チェックその１
        /// </summary>
        /// <returns></returns>
        private ArrayList GetBackupInfo()
        {
            //差分を記録するリスト配列
            ArrayList retList = new ArrayList();

            //プログレスバーを初期化
            backgroundWorker1.ReportProgress(0, "");

            //該当パスのファイル一覧を取得
            string[] fromPaths = Directory.GetFiles(dataRow.バックアップ元, "*", System.IO.SearchOption.AllDirectories);
            // The whole source tree is listed before the loop, so files added during the scan are
            // not seen. Each pass checks for a cancel first and returns what it found so far, with
            // stateFlag 2.
            for (int i = 0; i < fromPaths.Length; i++)
            {
                if (backgroundWorker1.CancellationPending || allCanceller)
                {
                    //Flag State : cancel
                    stateFlag = 2;
                    return retList;
                }

                Backupinfo info = new Backupinfo();
                info.FromPath = fromPaths[i];
                // ToPath swaps the source prefix for the destination: with source C:\src and
                // destination D:\bk, C:\src\a\b.txt maps to D:\bk\a\b.txt. Replace acts on every
                // occurrence of the source text. Progress is (i+1)*100/Length, so three files
                // report 33, 66 and 100, and 100 hides the window until the next phase reports 0.
                info.ToPath = fromPaths[i].Replace(dataRow.バックアップ元, dataRow.バックアップ先);
                //プログレスバー操作
                backgroundWorker1.ReportProgress(((i + 1) * 100 / (fromPaths.Length)), fromPaths[i]);

                //バックアップ除外対象か、システムファイル
                if (ExcludeCheck(info.FromPath, dataRow.除外パス) ||
                    ((File.GetAttributes(info.FromPath) & FileAttributes.System) == FileAttributes.System))
                {
                    // Files matching an exclusion pattern, or carrying the System attribute, get
                    // flag 0 and stay out of the list.
                    info.BackupFlag = 0;
                    Console.WriteLine("バックアップ除外:" + info.FromPath);
                }
                //新規作成
                else if (!File.Exists(info.ToPath))
                {
                    // Flag 1 marks a file that has no copy at the destination yet.
                    info.BackupFlag = 1;
                }
                //両方に存在する
                else
                {
                    // Both copies exist, so last-write times decide. A gap of 2 seconds or more in
                    // either direction sets flag 2, so an older source is also copied over a newer
                    // destination. A gap under 2 seconds counts as unchanged: 10:00:05 against
                    // 10:00:04 is 1 second and is skipped.
                    info.FromTime = File.GetLastWriteTime(info.FromPath);
                    info.ToTime = File.GetLastWriteTime(info.ToPath);

                    //差があったら
                    if (Math.Abs((info.FromTime - info.ToTime).TotalSeconds) >= 2)
                    {
                        info.BackupFlag = 2;
                    }
                    //差がない
                    else
                    {
                        info.BackupFlag = 0;
                    }
                }

                //差分が発見できたら記録する
                if (info.BackupFlag != 0)
                {
                    // Only flags 1 and 2 are kept, so the returned list is exactly what Backup
                    // will copy.
                    retList.Add(info);
                }
            }

            //進行度100を完了させる
            backgroundWorker1.ReportProgress(100, "");

            //結果を返す
            return retList;
        }

        /// <summary>
        /// 差分チェックその１の世代管理処理も含んだタイプ
        /// </summary>
        /// <returns></returns>
        private ArrayList GetGenerationBackupInfo()
        {
            //差分を記録するリスト配列
            ArrayList retList = new ArrayList();

            //プログレスバーを初期化
            backgroundWorker1.ReportProgress(0, "");

            //該当パスのファイル一覧を取得
            string[] fromPaths = Directory.GetFiles(dataRow.バックアップ元, "*", System.IO.SearchOption.AllDirectories);
            for (int i = 0; i < fromPaths.Length; i++)
            {
                if (backgroundWorker1.CancellationPending || allCanceller)
                {
                    //Flag State : cancel
                    stateFlag = 2;
                    return retList;
                }

                Backupinfo info = new Backupinfo();
                // versionFiles collects this file's existing dated copies. After trimming, what is
                // left is printed to the console as the versions kept.
                ArrayList versionFiles = new ArrayList();

                info.FromPath = fromPaths[i];
                // The copy target is a new dated name beside the mirrored path. With destination
                // D:\bk, C:\src\a\doc.txt becomes D:\bk\a\doc_yyyyMMdd-HHmm.txt, stamped from the
                // clock at this file's turn. Two runs in the same minute produce the same name,
                // and Backup's overwrite replaces the earlier copy.
                info.ToPath = Path.GetDirectoryName(fromPaths[i].Replace(dataRow.バックアップ元, dataRow.バックアップ先)) + "\\" + Path.GetFileNameWithoutExtension(fromPaths[i]) + "_" + System.DateTime.Now.ToString("yyyyMMdd-HHmm") + Path.GetExtension(fromPaths[i]);

                //プログレスバー操作
                backgroundWorker1.ReportProgress(((i + 1) * 100 / (fromPaths.Length)), fromPaths[i]);

                //バックアップ除外対象か、システムファイル
                if (ExcludeCheck(info.FromPath, dataRow.除外パス) ||
                    ((File.GetAttributes(info.FromPath) & FileAttributes.System) == FileAttributes.System))
                {
                    info.BackupFlag = 0;
                    Console.WriteLine("バックアップ除外:" + info.FromPath);
                }
                //両方に存在するor世代ファイルの存在確認
                else
                {
                    // GetGrepFiles finds this file's dated siblings in the target folder. A
                    // missing folder gives an empty list, and so flag 1.
                    versionFiles.AddRange(GetGrepFiles(info.FromPath, info.ToPath));

                    //世代ファイルが無ければ新規バックアップ
                    if (versionFiles.Count == 0)
                    {
                        info.BackupFlag = 1;
                    }
                    else
                    {
                        //世代ファイルのリストをソート
                        versionFiles.Sort();

                        // The source is compared with versionFiles[0] after Sort, whose order
                        // comes from how Grepinfo compares. The same 2-second rule as in
                        // GetBackupInfo sets flag 2 or 0.
                        info.FromTime = File.GetLastWriteTime(info.FromPath);
                        //ソートで先頭に来た最新の世代ファイルと比べる
                        info.ToTime = File.GetLastWriteTime(((Grepinfo)versionFiles[0]).VersionFile);
                        if (Math.Abs((info.FromTime - info.ToTime).TotalSeconds) >= 2)
                        {
                            info.BackupFlag = 2;
                        }
                        else
                        {
                            info.BackupFlag = 0;
                        }
                        //世代バックアップ数を上回っているやつは消すリストに追加
                        while (versionFiles.Count > dataRow.世代バックアップ数)
                        {
                            // Entries beyond the kept count are taken from the end of the sorted
                            // list and moved into DeleteList. Example: with 世代バックアップ数 3 and five
                            // versions, indices 4 and 3 go and three remain.
                            DeleteList.Add(((Grepinfo)versionFiles[versionFiles.Count - 1]).VersionFile);
                            versionFiles.RemoveAt(versionFiles.Count - 1);
                        }
                        //まだ差分があってファイルが保管数の上限にある時は１足して消すリストに
                        if (versionFiles.Count == dataRow.世代バックアップ数 && info.BackupFlag != 0)
                        {
                            // If a new copy will be made and the kept count is already full, one
                            // more is dropped so the total stays at the limit after the copy.
                            // Continuing the example with flag 2, index 2 also goes, leaving two
                            // old versions plus the new one.
                            DeleteList.Add(((Grepinfo)versionFiles[versionFiles.Count - 1]).VersionFile);
                            versionFiles.RemoveAt(versionFiles.Count - 1);
                        }
                    }
                    //--上書き前の退避作業--


                    //ファイル通常バックアップパス
                    string MaeFilePath = fromPaths[i].Replace(dataRow.バックアップ元, dataRow.バックアップ先);

                    // For every file that is not excluded, whatever its flag, a copy under the
                    // plain mirrored name is queued for deletion if one exists.
                    if (File.Exists(MaeFilePath))
                    {
                        DeleteList.Add(MaeFilePath);
                    }
                }

                //差分が発見できたら記録する
                if (info.BackupFlag != 0)
                {
                    retList.Add(info);
                }

                // Console output only; it does not change the lists.
                if (versionFiles.Count == 0)
                {
                    Console.WriteLine("[" + i + "]既存で最新:世代ファイルなし");
                }
                else
                {
                    Console.WriteLine("[" + i + "]既存で最新:" + ((Grepinfo)versionFiles[0]).VersionFile);
                }
                Console.WriteLine("Flag : " + info.BackupFlag + " (0:何もしない。0以外:バックアップ)");
                for (int j = 0; j < versionFiles.Count; j++)
                {
                    Console.WriteLine("   [残される世代リスト" + j + "]" + ((Grepinfo)versionFiles[j]).VersionFile + " : " + ((Grepinfo)versionFiles[j]).FileTime);
                }
                Console.WriteLine();
            }
            for (int k = 0; k < DeleteList.Count; k++)
            {
                Console.WriteLine("   [削除リスト" + k + "]" + DeleteList[k]);
            }

            //進行度100を完了させる
            backgroundWorker1.ReportProgress(100, "");

            //結果を返す
            return retList;
        }

        //圧縮タイプ
        private ArrayList GetZipBackupInfo()
        {
            //差分を記録するリスト配列
            ArrayList retList = new ArrayList();

            //Zip用ファイル
            ToZipFile = dataRow.バックアップ先 + "\\" + getParentFolderName(dataRow.バックアップ元) + ".zip";

            //圧縮最終更新タイムスタンプ用
            DateTime ExZipDate = DateTime.MinValue;

            //プログレスバーを初期化
            backgroundWorker1.ReportProgress(0, "");

            //ZIPファイルが無ければ必ず圧縮する
            if (!File.Exists(ToZipFile))
            {
                // ToZipFile is the destination plus the source's last folder name and .zip, so
                // source C:\data\photos with destination D:\bk gives D:\bk\photos.zip. With no
                // archive yet, the zip is always built and ExZipDate stays at DateTime.MinValue,
                // so every file also compares as newer below.
                zipBackupFlag = true;
            }
            else
            {
                // The archive's own write time stands for when all its entries were last saved.
                ExZipDate = File.GetLastWriteTime(ToZipFile);
            }

            //該当パスのファイル一覧を取得
            string[] fromPaths = Directory.GetFiles(dataRow.バックアップ元, "*", System.IO.SearchOption.AllDirectories);
            for (int i = 0; i < fromPaths.Length; i++)
            {
                if (backgroundWorker1.CancellationPending || allCanceller)
                {
                    //Flag State : cancel
                    stateFlag = 2;
                    return retList;
                }

                Backupinfo info = new Backupinfo();
                info.FromPath = fromPaths[i];
                // ToPath here is the folder inside the archive, relative to the source. With
                // source C:\data, C:\data\sub\a.txt gives sub, and C:\data\a.txt gives an empty
                // string, which places that file at the archive root.
                info.ToPath = Path.GetDirectoryName(fromPaths[i]).Replace(dataRow.バックアップ元, "").TrimStart('\\');

                Console.WriteLine(info.ToPath + "(" + info.FromPath + ")");
                //プログレスバー操作
                backgroundWorker1.ReportProgress(((i + 1) * 100 / (fromPaths.Length)), fromPaths[i]);

                //バックアップ除外対象か、システムファイル
                if (ExcludeCheck(info.FromPath, dataRow.除外パス) ||
                    ((File.GetAttributes(info.FromPath) & FileAttributes.System) == FileAttributes.System))
                {
                    info.BackupFlag = 0;
                    Console.WriteLine("バックアップ除外:" + info.FromPath);
                }
                //Zipファイルで比較、削除も何もない
                else
                {
                    // Every non-excluded file is listed, with flag 1 by default, because the
                    // archive is rebuilt whole. A file more than 2 seconds newer than the archive
                    // gets flag 2 and sets zipBackupFlag. The test is one-sided, so a file older
                    // than the archive never triggers a rebuild on its own.
                    info.BackupFlag = 1;
                    info.FromTime = File.GetLastWriteTime(info.FromPath);
                    info.ToTime = ExZipDate;
                    if ((info.FromTime - info.ToTime).TotalSeconds > 2)
                    {
                        zipBackupFlag = true;
                        info.BackupFlag = 2;
                    }
                }

                //差分が発見できたら記録する
                if (info.BackupFlag != 0)
                {
                    retList.Add(info);
                }
            }

            //進行度100を完了させる
            backgroundWorker1.ReportProgress(100, "");

            //結果を返す
            return retList;
        }

        /// <summary>
        /// ミラーリング対象かチェック
        /// </summary>
        /// <returns></returns>
        private ArrayList GetMirroringInfo()
        {
            //差分を記録するリスト配列
            ArrayList retList = new ArrayList();

            //プログレスバーを初期化
            backgroundWorker1.ReportProgress(0, "");

            //該当パスのファイル一覧を取得
            string[] toFiles = Directory.GetFiles(dataRow.バックアップ先, "*", System.IO.SearchOption.AllDirectories);
            // Files and folders of the whole destination tree are listed up front, and progress
            // counts both together. For example, 3 files and 2 folders report 20, 40 and 60 for
            // the files, then 80 and 100 for the folders.
            string[] toFolders = Directory.GetDirectories(dataRow.バックアップ先, "*", System.IO.SearchOption.AllDirectories);

            //ファイルチェック開始
            for (int i = 0; i < toFiles.Length; i++)
            {
                //処理いつでも中止できるコード
                if (backgroundWorker1.CancellationPending || allCanceller)
                {
                    stateFlag = 2;
                    return retList;
                }

                Mirroringinfo info = new Mirroringinfo();
                info.Path = toFiles[i];
                info.fileORfolder = "file";
                //プログレスバー操作
                backgroundWorker1.ReportProgress(((i + 1) * 100 / (toFiles.Length + toFolders.Length)), toFiles[i]);


                //システムファイル
                if ((File.GetAttributes(info.Path) & FileAttributes.System) == FileAttributes.System)
                {
                    // System files in the destination are not marked for removal; folders get no
                    // such check.
                    info.MirroringFlag = 0;
                    Console.WriteLine("ミラーリング除外:" + info.Path);
                }
                //該当するファイルが無い
                else
                {
                    // The destination prefix is swapped back for the source. A file with no
                    // counterpart there gets flag 1 and is queued for deletion.
                    string fromPath = info.Path.Replace(dataRow.バックアップ先, dataRow.バックアップ元);
                    if (!File.Exists(fromPath))
                    {
                        info.MirroringFlag = 1;
                    }
                    else
                    {
                        info.MirroringFlag = 0;
                    }
                }

                //差分が発見できたら記録する
                if (info.MirroringFlag != 0)
                {
                    retList.Add(info);
                }
            }

            //フォルダチェック開始
            for (int i = 0; i < toFolders.Length; i++)
            {
                //処理いつでも中止できるコード
                if (backgroundWorker1.CancellationPending || allCanceller)
                {
                    stateFlag = 2;
                    return retList;
                }

                Mirroringinfo info = new Mirroringinfo();
                info.Path = toFolders[i];
                // Folders are checked the same way with Directory.Exists. Each nested folder
                // missing from the source is listed separately, and Mirroring skips any that are
                // already gone along with a parent.
                info.fileORfolder = "folder";
                //プログレスバー操作
                backgroundWorker1.ReportProgress(((i + toFiles.Length + 1) * 100 / (toFiles.Length + toFolders.Length)), toFolders[i]);

                //該当するファイルが無い
                string fromPath = info.Path.Replace(dataRow.バックアップ先, dataRow.バックアップ元);
                if (!Directory.Exists(fromPath))
                {
                    info.MirroringFlag = 1;
                }
                else
                {
                    info.MirroringFlag = 0;
                }

                //差分が発見できたら記録する
                if (info.MirroringFlag != 0)
                {
                    retList.Add(info);
                }
            }

            //進行度100を完了させる
            backgroundWorker1.ReportProgress(100, "");

            //結果を返す
            return retList;
        }
        #endregion

        #region 通常バックアップ、ミラーリング、ZIP、ファイル削除
        /// <summary>
        /// Copies each backupList entry to its ToPath, overwriting any existing file, and returns
        /// the source paths that failed. A cancel returns early with stateFlag 2 and the failures
        /// so far, leaving later entries uncopied.
        /// </summary>
        private ArrayList Backup()
        {
            //バックアップに失敗したパスを記録する配列
            ArrayList retList = new ArrayList();

            //プログレスバーを初期化
            backgroundWorker1.ReportProgress(0, "");

            //全ファイルをバックアップする
            for (int i = 0; i < backupList.Count; i++)
            {
                //ユーザーがキャンセルを押したとき
                //処理いつでも中止できるコード
                if (backgroundWorker1.CancellationPending || allCanceller)
                {
                    stateFlag = 2;
                    return retList;
                }

                // The entries are Backupinfo objects put there by one of the scans.
                Backupinfo info = (Backupinfo)backupList[i];
                //バックアップに失敗してもスルー
                try
                {
                    //プログレスバーを変更
                    backgroundWorker1.ReportProgress(((i + 1) * 100 / (backupList.Count)), info.FromPath);

                    //フォルダが存在しなかったら作る
                    if (!Directory.Exists(Path.GetDirectoryName(info.ToPath)))
                    {
                        // Missing target folders, at any depth, are created first because
                        // File.Copy does not create them.
                        Directory.CreateDirectory(Path.GetDirectoryName(info.ToPath));
                    }

                    //バックアップを実施
                    File.Copy(info.FromPath, info.ToPath, true);

                    //ログを記録
                    backupLog += "    " + info.FromPath + "\r\n";
                }
                catch (Exception e)
                {
                    // A failed file is recorded and skipped, and the loop goes on with the next
                    // one; only copies that returned were logged above.
                    Console.WriteLine(e);
                    retList.Add(info.FromPath);
                    continue;
                }

            }
            backgroundWorker1.ReportProgress(100, "");
            //結果はエラーを起こしたパスのリストで返す
            return retList;
        }

        /// <summary>
        /// Zip圧縮
        /// </summary>
        /// <returns></returns>
        private ArrayList ZipBackup()
        {
            //バックアップに失敗したパスを記録する配列
            ArrayList retList = new ArrayList();

            //zipファイル作成用
            string temp = "";

            //プログレスバーを初期化
            backgroundWorker1.ReportProgress(0, "");

            //全ファイルをバックアップする
            using (ZipFile Zip_Instance = new ZipFile(Encoding.GetEncoding("shift_jis")))
            {
                //超圧縮
                Zip_Instance.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;

                //ZIPパスの最後にあるItemフォルダ
                for (int i = 0; i < backupList.Count; i++)
                {
                    //ユーザーがキャンセルを押したとき
                    //処理いつでも中止できるコード
                    if (backgroundWorker1.CancellationPending || allCanceller)
                    {
                        // A cancel returns from inside the using block, so the ZipFile is disposed
                        // without Save and the archive on disk stays as it was.
                        stateFlag = 2;
                        return retList;
                    }

                    Backupinfo info = (Backupinfo)backupList[i];
                    //バックアップに失敗してもスルー
                    try
                    {
                        //プログレスバーを変更
                        int tmp = (i + 1) * 100 / (backupList.Count);
                        // A full loop would reach 100, which hides the window in ProgressChanged,
                        // so the value is capped at 99 to keep it visible for the Save step. For
                        // example, four files report 25, 50, 75, and then 99 instead of 100.
                        if(tmp == 100)
                        {
                            tmp = 99;
                        }
                        backgroundWorker1.ReportProgress(tmp, info.FromPath);

                        // AddFile stores the file under the folder named in ToPath. Entry names
                        // are encoded as Shift_JIS, as set in the ZipFile constructor.
                        Zip_Instance.AddFile(info.FromPath, info.ToPath);

                        //ログを記録
                        temp += "    " + info.FromPath + "\r\n";
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        retList.Add(info.FromPath);
                        continue;
                    }

                }

                // Save is outside the per-file try, so an error while writing the archive
                // propagates to DoWork's catch and fails the run.
                backgroundWorker1.ReportProgress(99, "圧縮中。しばらくお待ちください。。。");
                // Save writes an archive made only of this run's entries to ToZipFile, so excluded
                // or deleted sources drop out of it.
                Zip_Instance.Save(ToZipFile);

                // Copied paths reach backupLog only after Save returns, so a cancel or a failed
                // Save logs none of the entries.
                backupLog += temp;
            }
            backgroundWorker1.ReportProgress(100, "");

            //結果はエラーを起こしたパスのリストで返す
            return retList;
        }

        /// <summary>
        /// ミラーリング対象を削除する作業
        /// </summary>
        /// <returns></returns>
        private ArrayList Mirroring()
        {
            //バックアップに失敗したパスを記録する配列
            ArrayList retList = new ArrayList();

            //プログレスバーを初期化
            backgroundWorker1.ReportProgress(0, "");

            //ミラーリングリストのファイルを削除
            for (int i = 0; i < MirroringList.Count; i++)
            {
                //ユーザーがキャンセルを押したとき
                //処理いつでも中止できるコード
                if (backgroundWorker1.CancellationPending || allCanceller)
                {
                    stateFlag = 2;
                    return retList;
                }

                Mirroringinfo info = (Mirroringinfo)MirroringList[i];
                //バックアップに失敗してもスルー
                try
                {
                    //プログレスバーを変更
                    backgroundWorker1.ReportProgress(((i + 1) * 100 / (MirroringList.Count)), info.Path);

                    //親フォルダと一緒に削除済みのフォルダは失敗にしない
                    if (info.fileORfolder == "folder" && !Directory.Exists(info.Path))
                    {
                        // Folders come after files in MirroringList, and deleting a folder removes
                        // its subfolders too. A subfolder that is already gone is skipped instead
                        // of being counted as a failure.
                        continue;
                    }

                    //もし読み取り専用だったら解除する
                    if ((File.GetAttributes(info.Path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        // The read-only bit is cleared first, since File.Delete refuses read-only
                        // files. File.GetAttributes also works on folder paths.
                        File.SetAttributes(info.Path, File.GetAttributes(info.Path) & ~FileAttributes.ReadOnly);
                    }

                    if (info.fileORfolder == "file")
                    {
                        File.Delete(info.Path);
                    }
                    else if (info.fileORfolder == "folder")
                    {
                        // Folders are deleted recursively, along with everything still inside
                        // them.
                        Directory.Delete(info.Path, true);
                    }

                    //ログを記録
                    deleteLog += "    " + info.Path + "\r\n";
                }
                catch (Exception)
                {
                    // Any failure, such as a locked file, records the path and moves on to the
                    // next entry.
                    retList.Add(info.Path);
                    continue;
                }
            }
            backgroundWorker1.ReportProgress(100, "");
            return retList;
        }

        /// <summary>
        /// 世代管理の古い方を削除
        /// </summary>
        /// <returns></returns>
        private ArrayList Delete()
        {
            //バックアップに失敗したパスを記録する配列
            ArrayList retList = new ArrayList();

            //プログレスバーを初期化
            backgroundWorker1.ReportProgress(0, "");

            //ごみファイル入りのリストを削除
            for (int i = 0; i < DeleteList.Count; i++)
            {
                //ユーザーがキャンセルを押したとき
                //処理いつでも中止できるコード
                if (backgroundWorker1.CancellationPending || allCanceller)
                {
                    stateFlag = 2;
                    return retList;
                }

                // DeleteList entries are full path strings collected by GetGenerationBackupInfo.
                string info = (string)DeleteList[i];
                //バックアップに失敗してもスルー
                try
                {
                    //プログレスバーを変更
                    backgroundWorker1.ReportProgress(((i + 1) * 100 / (DeleteList.Count)), info);

                    //もし読み取り専用だったら解除する
                    if ((File.GetAttributes(info) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(info, File.GetAttributes(info) & ~FileAttributes.ReadOnly);
                    }

                    // If the file is already gone, File.GetAttributes above throws, so the path is
                    // recorded as a failure.
                    File.Delete(info);

                    //ログを記録
                    deleteLog += "    " + info + "\r\n";
                }
                catch (Exception)
                {
                    retList.Add(info);
                    continue;
                }
            }
            backgroundWorker1.ReportProgress(100, "");
            return retList;
        }
        #endregion

        #region バックグラウンドワーカー終了時に呼び出されるイベントハンドラ
        /// <summary>
        /// バックグラウンドワーカー進行度変更時に呼び出されるイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // This runs on the UI thread. The title shows the percentage padded to two characters,
            // so 5 becomes a space then 5%, and 100 stays 100%, followed by the phase text in
            // ThisText.
            this.Text = e.ProgressPercentage.ToString().PadLeft(2) +
                "%:" + ThisText;
            // UserState is the path being handled, a status text while the zip saves, or an empty
            // string at 0 and 100.
            label1.Text = e.UserState.ToString();
            progressBar1.Value = e.ProgressPercentage;
            // Each phase starts by reporting 0 and ends by reporting 100. The window therefore
            // appears while a phase runs and hides between phases and once the work is done.
            if (e.ProgressPercentage == 0)
            {
                this.Visible = true;
            }
            else if (e.ProgressPercentage == 100)
            {
                this.Visible = false;
            }
            //Radio Button 進捗状況
            if (radioButtonSelected == 0)
            {
                // Keeps this window's radio buttons in step with the static choice, which another
                // window may have changed.
                radioButton1.Checked = true;
            }
            else if (radioButtonSelected == 1)
            {
                radioButton2.Checked = true;
            }
            else if (radioButtonSelected == 2)
            {
                radioButton3.Checked = true;
            }
        }

        /// <summary>
        /// ログ作成して記録しておく
        /// </summary>
        private void writingLog()
        {
            //ログを保存しない設定だったら終了
            if (Properties.Settings.Default.Log == 0)
            {
                return;
            }

            //登録するログ内容
            string log = "\r\n";
            // The log goes under the local application data folder, in a folder named after the
            // product. AppendAllText creates Log.txt when needed but not that folder, and the text
            // is written in Shift_JIS.
            string filePath = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\" + Application.ProductName + "\\" + "Log.txt";
            Encoding enc = Encoding.GetEncoding("shift_jis");

            // Log 1 writes only the header and state. Log 2 adds the copied, deleted and error
            // lists. Any other non-zero value writes just a blank line.
            if (Properties.Settings.Default.Log == 1)
            {
                log = log1 + log2 + "\r\n";
            }

            if (Properties.Settings.Default.Log == 2)
            {
                log = log1 + log2 + backupLog + deleteLog + errorLog + "\r\n";
            }

            //ファイルにテキストを追加書きする
            File.AppendAllText(filePath, log, enc);
        }

        /// <summary>
        /// バックグラウンド処理が終了した時に呼ばれる処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //Flag State         : "error"
            if (stateFlag == 3)
            {
                // A failure always shows Result3, even in silent mode and whatever 結果画面 says.
                Result3 resultForm = new Result3();
                resultForm.Text = "「" + dataRow.アイテム名 + "」" + "\r\n" + "のバックアップ結果" + " - FileSketcheR";
                resultForm.BackColor = this.BackColor;
                resultForm.Show();
            }
            //Flag State         : "cancel" or "stable"
            else if (dataRow.結果画面 && !SilentMode)
            {
                //処理の終了方法で分岐
                switch (stateFlag)
                {
                    //Canceled
                    case 2:
                        // A cancel shows no result window.
                        break;

                    //Stable
                    case 1:
                        // A success with no failed copies or deletions shows Result2; otherwise
                        // Result lists both error lists.
                        if (BackupErrorList.Count == 0 && MirroringAndDeleteErrorList.Count == 0)
                        {
                            Result2 resultForm = new Result2();
                            resultForm.Text = "「" + dataRow.アイテム名 + "」" + "\r\n" + "のバックアップ結果" + " - FileSketcheR";
                            resultForm.BackColor = this.BackColor;
                            resultForm.Show();
                        }
                        else
                        {
                            Result result = new Result(BackupErrorList, MirroringAndDeleteErrorList);
                            result.Text = "「" + dataRow.アイテム名 + "」" + "\r\n" + "のバックアップ結果" + " - FileSketcheR";
                            result.BackColor = this.BackColor;
                            result.Show();
                        }
                        break;

                    default:
                        // When DoWork gets past its connection steps, stateFlag is 1, 2 or 3 here,
                        // because DoWork returns early only after isEnd has seen a non-zero flag.
                        throw new FormatException();
                }


            }

            //ログ記録
            writingLog();

            //接続されていたら解除する
            if (dataRow.バックアップ元ネットワーク認証)
            {
                // Connections opened in DoWork are force-closed again, whatever the outcome.
                WNetCancelConnection2(dataRow.バックアップ元, 0, true);
            }
            if (dataRow.バックアップ先ネットワーク認証)
            {
                WNetCancelConnection2(dataRow.バックアップ先, 0, true);
            }

            //タイマーを止めてアイコンと表示を元に戻す
            timer1.Enabled = false;
            // The icon, tooltip and status text go back to idle even if other backups are still
            // running; their timers rewrite them on the next tick.
            Form1.Form1Instance.notifyIcon1.Icon = Properties.Resources.Icon_FileSketcheR;
            Form1.Form1Instance.notifyIcon1.Text = "FileSketcheR";
            Form1.Form1Instance.toolStripStatusLabel2.Text = "準備完了";

            //最後のバックアップが終わったらスリープを有効に戻す
            if (count == 1)
            {
                // count still includes this run, so 1 means it is the last one, and only then is
                // sleep allowed again. Example: with two runs, count is 2; the first to finish
                // sees 2 and leaves sleep blocked, and the second sees 1 and clears it.
                SetThreadExecutionState(ExecutionState.Continuous);
            }
            Form1.Form1Instance.RefreshAll();

            //すべてのバックアップが終わり、キャンセルでなければ終了オプションを実行
            if (System.Threading.Interlocked.Decrement(ref count) == 0 && stateFlag != 2)
            {
                // The end option runs when this decrement reaches 0 and the last run was not
                // canceled; a failed last run still triggers it. Example: count 1 becomes 0 with
                // stateFlag 3 and radioButtonSelected 2, so shutdown starts.
                switch (radioButtonSelected)
                {
                    //何もしない
                    case 0:
                        break;

                    //スリープ
                    case 1:
                        // Suspends rather than hibernates, without forcing, and leaves wake events
                        // enabled.
                        Application.SetSuspendState(PowerState.Suspend, false, false);
                        break;

                    //シャットダウン
                    case 2:
                        ProcessStartInfo shutdownInfo = new ProcessStartInfo();
                        shutdownInfo.FileName = "shutdown.exe";
                        // shutdown.exe -s asks Windows to power off after its default countdown,
                        // started without a console window.
                        shutdownInfo.Arguments = "-s";
                        shutdownInfo.CreateNoWindow = true;
                        Process.Start(shutdownInfo);
                        break;

                    default:
                        throw new FormatException();
                }
            }

            //すべてのバックアップが終わったらオプションと中止フラグを初期化
            if (count == 0)
            {
                // Once nothing is running, the shared option returns to 0 and allCanceller is
                // cleared, so the next backup starts with neither. After this, RunWorkerCompleted
                // is set so the following Close passes FormClosing.
                radioButtonSelected = 0;
                allCanceller = false;
            }

            //ここから下の処理がすべて終わったらバッググラウンド処理終了を"true"に
            RunWorkerCompleted = true;

            //ウィンドウを閉じる
            this.Close();
        }
        #endregion

        #region 特殊ファイル判定関連
        /// <summary>
        /// 該当ファイルの世代ファイルを探して一覧を返す
        /// </summary>
        /// <param name="FromPath"></param>
        /// <param name="ToPath"></param>
        /// <returns></returns>
        private ArrayList GetGrepFiles(string FromPath, string ToPath)
        {
            // Returns one Grepinfo for each dated sibling of the source file in ToPath's folder,
            // holding its path and the time parsed from its stamp.
            ArrayList retList = new ArrayList();
            ArrayList foundPaths = new ArrayList();

            // The wildcard looks for names shaped like name_????????-????.ext in that folder only.
            // If the folder is missing, the exception is swallowed and the list stays empty.
            try
            {
                //該当ファイルと似たようなファイルを探す
                foundPaths.AddRange(Directory.GetFiles(Path.GetDirectoryName(ToPath), Path.GetFileNameWithoutExtension(FromPath) + "_????????-????" + Path.GetExtension(FromPath), System.IO.SearchOption.TopDirectoryOnly));
            }
            catch (Exception)
            {
            }

            //残される保管ファイル数のリストを作成
            for (int number = 0; number < foundPaths.Count; number++)
            {
                Grepinfo info = new Grepinfo();
                try
                {
                    //Regular Expressions Engine Classを初期化する
                    Regex reg = new Regex(
                        "\\d{4}\\d{2}\\d{2}-\\d{2}\\d{2}",
                        RegexOptions.IgnoreCase
                    );

                    // The regex picks an 8-digit and 4-digit group such as the yyyyMMdd-HHmm stamp
                    // GetGenerationBackupInfo writes, and ParseExact turns it into FileTime.
                    Match match = reg.Match(foundPaths[number].ToString());
                    info.FileTime = DateTime.ParseExact(match.Value, "yyyyMMdd-HHmm",
                                          System.Globalization.DateTimeFormatInfo.InvariantInfo,
                                          System.Globalization.DateTimeStyles.None);
                    info.VersionFile = foundPaths[number].ToString();
                }
                catch (Exception)
                {
                    // A name without such digits, where the empty match fails to parse, or with
                    // digits that form no valid date, such as month 13, throws inside the try and
                    // is left out.
                    continue;
                }
                retList.Add(info);
            }
            return retList;
        }

        /// <summary>
        /// 除外ファイルリストを調べて該当するかどうか調べるメソッド
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="ExcludeRegexs"></param>
        /// <returns></returns>
        private bool ExcludeCheck(string Path, System.Collections.Specialized.StringCollection ExcludeRegexs)
        {
            //ワイルドカード版
            for (int i = 0; i < ExcludeRegexs.Count; i++)
            {
                try
                {
                    //Miatch関数が理解できるようにするための動作１
                    string pattern = ExcludeRegexs[i];

                    // The pattern is escaped first, so only * and ? act as wildcards. After
                    // escaping they read as \* and \?, and become .* and a single dot, so *.tmp
                    // turns into .*\.tmp.
                    pattern = System.Text.RegularExpressions.Regex.Escape(pattern);

                    pattern = pattern.Replace("\\*", ".*");
                    pattern = pattern.Replace("\\?", ".");

                    //Regular Expressions Engine Classを初期化する
                    Regex reg = new Regex(
                        pattern,
                        RegexOptions.IgnoreCase
                    );

                    // The regex is not anchored and ignores case, so it matches anywhere in the
                    // full path. .*\.tmp also matches C:\x\a.TMP.bak, and a plain word such as
                    // cache matches any path that contains it.
                    if (reg.IsMatch(Path))
                    {
                        return true;
                    }
                }
                catch (Exception e)
                {
                    // A pattern that fails to build is written to the console and skipped; the
                    // remaining patterns are still checked.
                    Console.WriteLine("ワイルドカード判定でエラー:" + e);
                }
            }

            // Reached when no pattern matched or the collection was empty.
            return false;
        }

        /// <summary>
        /// ディレクトリの親フォルダ名を返す
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string getParentFolderName(string path)
        {
            //分割した文字列を入れる配列
            string[] paths = null;


            // Splitting on backslash with empty entries removed ignores a trailing backslash, so
            // C:\data\photos\ still gives photos, and a drive root like D:\ gives D:.
            string[] separator = { @"\" };
            //渡されたパスがファイルの場合
            if (File.Exists(path))
            {//ファイルのディレクトリ名を取得し、区切り記号で分割する
                // For a file path, the last segment of its directory is returned, so
                // C:\data\photos\a.jpg gives photos.
                paths = Path.GetDirectoryName(path).Split(separator, StringSplitOptions.RemoveEmptyEntries);
            }
            //渡されたパスがディレクトリの場合
            else if (Directory.Exists(path))
            {
                //渡されたパスを区切り記号で分割する
                paths = path.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            }
            //渡されたパスがファイルでもディレクトリでも無い場合
            else
            {
                // A path that exists neither as a file nor as a folder throws, which in
                // GetZipBackupInfo fails the whole run.
                throw new Exception();
            }
            //配列の長さから親フォルダ名を取り出して返す
            return paths[paths.Length - 1];
        }
        #endregion




        #endregion


        #region DisposeとInitializeComponent
        /// <summary>
        /// Disposes the timer and tooltip held in components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The worker gets the progress and cancellation support that
        /// ReportProgress and CancelAsync need, plus its three handlers. button1 is also the
        /// CancelButton, so Esc requests a cancel. The form opens TopMost at the centre of the
        /// screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackGroundEvent));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(14, 67);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(452, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoEllipsis = true;
            this.label1.Location = new System.Drawing.Point(12, 28);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(452, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "進行状況...";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(389, 96);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "キャンセル";
            this.toolTip1.SetToolTip(this.button1, "この処理を中止します。中止までにしばらくかかる場合もあります。");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 133);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "実行中のすべてのバックアップが完了したら";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(14, 96);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "↓オプション";
            this.toolTip1.SetToolTip(this.button2, "バックアップ完了後に実行されるオプション一覧を表示します");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(14, 156);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(73, 16);
            this.radioButton1.TabIndex = 5;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "何もしない";
            this.toolTip1.SetToolTip(this.radioButton1, "特に何もしません");
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(94, 156);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(113, 16);
            this.radioButton2.TabIndex = 6;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "スリープ(サスペンド)";
            this.toolTip1.SetToolTip(this.radioButton2, "実行中のすべてのバックアップが完了したらコンピュータを省電力モードにします。\r\nこのオプションを有効にするとすべての確認画面が表示されなくなります。\r\nまた" +
        "、最後の処理をユーザー自身でキャンセルした場合にはこのオプションは実行されません。");
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(214, 156);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(83, 16);
            this.radioButton3.TabIndex = 7;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "シャットダウン";
            this.toolTip1.SetToolTip(this.radioButton3, "実行中のすべてのバックアップが完了したらコンピュータの電源を切ります。\r\nこのオプションを有効にするとすべての確認画面が表示されなくなります。\r\nまた、" +
        "最後の処理をユーザー自身でキャンセルした場合にはこのオプションは実行されません。");
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 185);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(264, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "※オプション有効時はプレビュー画面は表示されません。";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 100000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            // 
            // BackGroundEvent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(230)))), ((int)(((byte)(243)))));
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(476, 208);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "BackGroundEvent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "お待ちください...";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BackGroundEvent_FormClosing);
            this.Load += new System.EventHandler(this.BackGroundEvent_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
