/*
 * Typed DataSet holding one table in which each row is a backup item with 22 typed columns and
 * their defaults. The table's GetRowType and NewRowFromBuilder overrides make every row it creates
 * a DataTable1Row. The typed properties on that row cast the stored column values, so other code
 * can read and write an item without column-name strings. A TableNewRow handler gives each new row
 * its own pair of string collections. Rows come from NewRow, which fires that handler, and are
 * then filled and added.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;

namespace FileSketcheR
{
    /// <summary>
    /// バックアップアイテムの一覧。型付きDataSetのうち、このプログラムが使う部分だけを持つ
    /// </summary>
    public class DataSet1 : DataSet
    {
        /// <summary>
        /// The only table in the set. The constructor creates it and also registers it in Tables,
        /// so both the typed DataTable1 property and binding by table name reach the same instance.
        /// </summary>
        private DataTable1DataTable tableDataTable1;

        public DataSet1()
        {
            this.DataSetName = "DataSet1";
            this.tableDataTable1 = new DataTable1DataTable();
            // Registering the table lets the grid find it through DataSource = dataSet1 with
            // DataMember "DataTable1". Without this step, binding by that name has nothing to
            // show.
            this.Tables.Add(this.tableDataTable1);
        }

        public DataTable1DataTable DataTable1
        {
            get { return this.tableDataTable1; }
        }

        /// <summary>
        /// １行が１つのバックアップアイテム。列はProfilesの設定と同じ名前、型、既定値を持つ
        /// </summary>
        public class DataTable1DataTable : DataTable
        {
            /// <summary>
            /// The table name must stay "DataTable1" to match the grid's DataMember. The order of
            /// the AddColumn calls below fixes the column positions that AddDataTable1Row relies on
            /// when it assigns ItemArray.
            /// </summary>
            public DataTable1DataTable() : base("DataTable1")
            {
                AddColumn("アイテム名", typeof(string), "");
                AddColumn("モード", typeof(string), "通常");
                AddColumn("バックアップ元", typeof(string), "");
                AddColumn("バックアップ先", typeof(string), "");
                AddColumn("自動バックアップ", typeof(bool), false);
                AddColumn("自動バックアップ単位", typeof(string), "日");
                AddColumn("自動バックアップ間隔", typeof(int), 1);
                // The time and next-run defaults are a fixed moment in the past. For a start
                // earlier than now, NextBackupTime returns the first slot after now, so turning on
                // auto backup with this default still schedules a future run.
                AddColumn("自動バックアップ時刻", typeof(DateTime), new DateTime(2000, 1, 1));
                AddColumn("自動バックアップ次回", typeof(DateTime), new DateTime(2000, 1, 1));
                AddColumn("プレビュー", typeof(bool), true);
                AddColumn("結果画面", typeof(bool), true);
                AddColumn("テーマアイコン", typeof(int), 0);
                AddColumn("テーマカラー", typeof(Color), Color.FromArgb(219, 230, 243));
                // DBNull is only a placeholder here. The TableNewRow handler replaces it on every
                // row made by NewRow, so the typed getters for these two columns find a collection
                // rather than DBNull.
                AddColumn("除外パス", typeof(StringCollection), DBNull.Value);
                AddColumn("履歴", typeof(StringCollection), DBNull.Value);
                AddColumn("世代バックアップ数", typeof(int), 3);
                AddColumn("バックアップ元ネットワーク認証", typeof(bool), false);
                AddColumn("バックアップ元ネットワーク認証ユーザー名", typeof(string), "");
                AddColumn("バックアップ元ネットワーク認証パスワード", typeof(string), "");
                AddColumn("バックアップ先ネットワーク認証", typeof(bool), false);
                AddColumn("バックアップ先ネットワーク認証ユーザー名", typeof(string), "");
                AddColumn("バックアップ先ネットワーク認証パスワード", typeof(string), "");
                //コレクションは行ごとに新しく作る(既定値にすると全行で１つを共有してしまう)
                this.TableNewRow += new DataTableNewRowEventHandler(DataTable1DataTable_TableNewRow);
            }

            private void AddColumn(string name, Type type, object defaultValue)
            {
                // Columns.Add returns the new column, so the default is set on the column just
                // created.
                this.Columns.Add(name, type).DefaultValue = defaultValue;
            }

            /// <summary>
            /// NewRow raises TableNewRow, so this handler runs before a row is filled or added.
            /// That covers rows from both button3_Click and AddDataTable1Row.
            /// </summary>
            private void DataTable1DataTable_TableNewRow(object sender, DataTableNewRowEventArgs e)
            {
                e.Row["除外パス"] = new StringCollection();
                e.Row["履歴"] = new StringCollection();
            }

            public DataTable1Row AddDataTable1Row(string アイテム名, string モード, string バックアップ元, string バックアップ先,
                bool 自動バックアップ, string 自動バックアップ単位, int 自動バックアップ間隔, DateTime 自動バックアップ時刻, DateTime 自動バックアップ次回,
                bool プレビュー, bool 結果画面, int テーマアイコン, Color テーマカラー, StringCollection 除外パス, StringCollection 履歴,
                int 世代バックアップ数, bool バックアップ元ネットワーク認証, string バックアップ元ネットワーク認証ユーザー名, string バックアップ元ネットワーク認証パスワード,
                bool バックアップ先ネットワーク認証, string バックアップ先ネットワーク認証ユーザー名, string バックアップ先ネットワーク認証パスワード)
            {
                // Goes through NewRow, so the row already has its own collections and is a
                // DataTable1Row.
                DataTable1Row row = (DataTable1Row)this.NewRow();
                // Values are assigned by position, so the parameter order must match the column
                // order set in the constructor. If a value can't be stored in its column, this
                // assignment throws and the row is never added.
                row.ItemArray = new object[] {
                    アイテム名, モード, バックアップ元, バックアップ先,
                    自動バックアップ, 自動バックアップ単位, 自動バックアップ間隔, 自動バックアップ時刻, 自動バックアップ次回,
                    プレビュー, 結果画面, テーマアイコン, テーマカラー, 除外パス, 履歴,
                    世代バックアップ数, バックアップ元ネットワーク認証, バックアップ元ネットワーク認証ユーザー名, バックアップ元ネットワーク認証パスワード,
                    バックアップ先ネットワーク認証, バックアップ先ネットワーク認証ユーザー名, バックアップ先ネットワーク認証パスワード };
                this.Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Together with NewRowFromBuilder, this makes the casts to DataTable1Row on e.Row and
            /// on DataRowView.Row in Form1 succeed.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(DataTable1Row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DataTable1Row(builder);
            }
        }

        public class DataTable1Row : DataRow
        {
            internal DataTable1Row(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// Each getter casts the raw column value. Every column has a non-DBNull value from its
            /// default or from TableNewRow, so the casts hold for rows made through NewRow.
            /// </summary>
            public string アイテム名 { get { return (string)this["アイテム名"]; } set { this["アイテム名"] = value; } }
            public string モード { get { return (string)this["モード"]; } set { this["モード"] = value; } }
            public string バックアップ元 { get { return (string)this["バックアップ元"]; } set { this["バックアップ元"] = value; } }
            public string バックアップ先 { get { return (string)this["バックアップ先"]; } set { this["バックアップ先"] = value; } }
            public bool 自動バックアップ { get { return (bool)this["自動バックアップ"]; } set { this["自動バックアップ"] = value; } }
            public string 自動バックアップ単位 { get { return (string)this["自動バックアップ単位"]; } set { this["自動バックアップ単位"] = value; } }
            public int 自動バックアップ間隔 { get { return (int)this["自動バックアップ間隔"]; } set { this["自動バックアップ間隔"] = value; } }
            public DateTime 自動バックアップ時刻 { get { return (DateTime)this["自動バックアップ時刻"]; } set { this["自動バックアップ時刻"] = value; } }
            public DateTime 自動バックアップ次回 { get { return (DateTime)this["自動バックアップ次回"]; } set { this["自動バックアップ次回"] = value; } }
            public bool プレビュー { get { return (bool)this["プレビュー"]; } set { this["プレビュー"] = value; } }
            public bool 結果画面 { get { return (bool)this["結果画面"]; } set { this["結果画面"] = value; } }
            public int テーマアイコン { get { return (int)this["テーマアイコン"]; } set { this["テーマアイコン"] = value; } }
            public Color テーマカラー { get { return (Color)this["テーマカラー"]; } set { this["テーマカラー"] = value; } }
            /// <summary>
            /// The row stores the collection object itself. Changing the returned collection in
            /// place changes the row's value but raises no ColumnChanged event.
            /// </summary>
            public StringCollection 除外パス { get { return (StringCollection)this["除外パス"]; } set { this["除外パス"] = value; } }
            public StringCollection 履歴 { get { return (StringCollection)this["履歴"]; } set { this["履歴"] = value; } }
            public int 世代バックアップ数 { get { return (int)this["世代バックアップ数"]; } set { this["世代バックアップ数"] = value; } }
            public bool バックアップ元ネットワーク認証 { get { return (bool)this["バックアップ元ネットワーク認証"]; } set { this["バックアップ元ネットワーク認証"] = value; } }
            public string バックアップ元ネットワーク認証ユーザー名 { get { return (string)this["バックアップ元ネットワーク認証ユーザー名"]; } set { this["バックアップ元ネットワーク認証ユーザー名"] = value; } }
            public string バックアップ元ネットワーク認証パスワード { get { return (string)this["バックアップ元ネットワーク認証パスワード"]; } set { this["バックアップ元ネットワーク認証パスワード"] = value; } }
            public bool バックアップ先ネットワーク認証 { get { return (bool)this["バックアップ先ネットワーク認証"]; } set { this["バックアップ先ネットワーク認証"] = value; } }
            public string バックアップ先ネットワーク認証ユーザー名 { get { return (string)this["バックアップ先ネットワーク認証ユーザー名"]; } set { this["バックアップ先ネットワーク認証ユーザー名"] = value; } }
            public string バックアップ先ネットワーク認証パスワード { get { return (string)this["バックアップ先ネットワーク認証パスワード"]; } set { this["バックアップ先ネットワーク認証パスワード"] = value; } }
        }
    }
}
