using System;

namespace FileSketcheR
{
    /// <summary>
    /// 差分チェックで見つかった１ファイル分のバックアップ情報
    /// </summary>
    public class Backupinfo
    {
        public string FromPath;         //バックアップ元のファイル
        public string ToPath;           //バックアップ先のファイル(ZIP圧縮ではアーカイブ内のフォルダ)
        public int BackupFlag;          //0:何もしない 1:新規 2:変更
        public DateTime FromTime;       //バックアップ元の最終更新日時
        public DateTime ToTime;         //バックアップ先の最終更新日時
    }

    /// <summary>
    /// ミラーリングで削除するバックアップ先のファイルかフォルダ
    /// </summary>
    public class Mirroringinfo
    {
        public string Path;
        public string fileORfolder;     //"file" か "folder"
        public int MirroringFlag;       //0:残す 1:削除
    }

    /// <summary>
    /// 世代管理の世代ファイル。並べ替えると新しい順になる
    /// </summary>
    public class Grepinfo : IComparable
    {
        public DateTime FileTime;       //ファイル名の日時
        public string VersionFile;      //世代ファイルのパス

        public int CompareTo(object obj)
        {
            // The operands are swapped, other against this, so sorting puts the newest FileTime
            // first. A non-Grepinfo argument throws InvalidCastException.
            return ((Grepinfo)obj).FileTime.CompareTo(FileTime);
        }
    }
}
