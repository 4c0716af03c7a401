/*
 * Reads and writes one backup item's stored settings through ApplicationSettingsBase. Each
 * property passes through to the base indexer under a key equal to its own name and casts the
 * stored object back to the property's type. Renaming a property therefore changes its key, and
 * values saved earlier are no longer found under the new name. Until a value is saved, a getter
 * returns its DefaultSettingValue text converted to the property's type.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;

namespace FileSketcheR
{
    /// <summary>
    /// 保存されたバックアップアイテム１つ分の設定。SettingsKeyにアイテムの番号を入れて読み書きする
    /// パスワードはForm1.EncryptStringで暗号化した文字列で保存する
    /// </summary>
    public class Profiles : ApplicationSettingsBase
    {
        [UserScopedSetting, DefaultSettingValue("")] public string アイテム名 { get { return (string)this["アイテム名"]; } set { this["アイテム名"] = value; } }
        /// <summary>
        /// Defaults to 通常. PreviewList compares this value with ミラーリング, and the tests also run
        /// items in 世代管理 and ZIP圧縮.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("通常")] public string モード { get { return (string)this["モード"]; } set { this["モード"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")] public string バックアップ元 { get { return (string)this["バックアップ元"]; } set { this["バックアップ元"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")] public string バックアップ先 { get { return (string)this["バックアップ先"]; } set { this["バックアップ先"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool 自動バックアップ { get { return (bool)this["自動バックアップ"]; } set { this["自動バックアップ"] = value; } }
        [UserScopedSetting, DefaultSettingValue("日")] public string 自動バックアップ単位 { get { return (string)this["自動バックアップ単位"]; } set { this["自動バックアップ単位"] = value; } }
        [UserScopedSetting, DefaultSettingValue("1")] public int 自動バックアップ間隔 { get { return (int)this["自動バックアップ間隔"]; } set { this["自動バックアップ間隔"] = value; } }
        /// <summary>
        /// Both date defaults convert to midnight of the given day, with no time of day.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("2000-01-01")] public DateTime 自動バックアップ時刻 { get { return (DateTime)this["自動バックアップ時刻"]; } set { this["自動バックアップ時刻"] = value; } }
        [UserScopedSetting, DefaultSettingValue("2000-01-01")] public DateTime 自動バックアップ次回 { get { return (DateTime)this["自動バックアップ次回"]; } set { this["自動バックアップ次回"] = value; } }
        /// <summary>
        /// Both flags default to on. The tests turn on the same-named row columns to get the
        /// preview and the result window.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")] public bool プレビュー { get { return (bool)this["プレビュー"]; } set { this["プレビュー"] = value; } }
        [UserScopedSetting, DefaultSettingValue("True")] public bool 結果画面 { get { return (bool)this["結果画面"]; } set { this["結果画面"] = value; } }
        [UserScopedSetting, DefaultSettingValue("0")] public int テーマアイコン { get { return (int)this["テーマアイコン"]; } set { this["テーマアイコン"] = value; } }
        /// <summary>
        /// The default text is converted as the red, green and blue components 219, 230 and 243,
        /// which is a light blue.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("219, 230, 243")] public Color テーマカラー { get { return (Color)this["テーマカラー"]; } set { this["テーマカラー"] = value; } }
        /// <summary>
        /// The "&lt;ArrayOfString /&gt;" default deserializes to an empty collection rather than
        /// null, so callers can Add without a null check; 履歴 below works the same way.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("<ArrayOfString />")] public StringCollection 除外パス { get { return (StringCollection)this["除外パス"]; } set { this["除外パス"] = value; } }
        [UserScopedSetting, DefaultSettingValue("<ArrayOfString />")] public StringCollection 履歴 { get { return (StringCollection)this["履歴"]; } set { this["履歴"] = value; } }
        /// <summary>
        /// Defaults to 3. In the tests, a limit of 2 leaves exactly two dated copies of one file in
        /// the destination.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("3")] public int 世代バックアップ数 { get { return (int)this["世代バックアップ数"]; } set { this["世代バックアップ数"] = value; } }
        /// <summary>
        /// The source and the destination each have their own flag, user name and password, so the
        /// two sides can use different accounts.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")] public bool バックアップ元ネットワーク認証 { get { return (bool)this["バックアップ元ネットワーク認証"]; } set { this["バックアップ元ネットワーク認証"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")] public string バックアップ元ネットワーク認証ユーザー名 { get { return (string)this["バックアップ元ネットワーク認証ユーザー名"]; } set { this["バックアップ元ネットワーク認証ユーザー名"] = value; } }
        /// <summary>
        /// Nothing here decrypts; the getter returns the stored text exactly as it was saved.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")] public string バックアップ元ネットワーク認証パスワード { get { return (string)this["バックアップ元ネットワーク認証パスワード"]; } set { this["バックアップ元ネットワーク認証パスワード"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")] public bool バックアップ先ネットワーク認証 { get { return (bool)this["バックアップ先ネットワーク認証"]; } set { this["バックアップ先ネットワーク認証"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")] public string バックアップ先ネットワーク認証ユーザー名 { get { return (string)this["バックアップ先ネットワーク認証ユーザー名"]; } set { this["バックアップ先ネットワーク認証ユーザー名"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")] public string バックアップ先ネットワーク認証パスワード { get { return (string)this["バックアップ先ネットワーク認証パスワード"]; } set { this["バックアップ先ネットワーク認証パスワード"] = value; } }
    }
}
