using System.Configuration;

namespace TomPass.Properties
{
    /// <summary>
    /// ユーザー設定
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// 保存（Monoは既定値のままの項目を空で書き込むため、全項目を設定し直してから保存する）
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }

        /// <summary>
        /// バージョンアップ済みフラグ
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsUpgrade
        {
            get
            {
                return (bool)this["IsUpgrade"];
            }
            set
            {
                this["IsUpgrade"] = value;
            }
        }

        /// <summary>
        /// ウインドウサイズ
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1000, 700")]
        public global::System.Drawing.Size FormSize
        {
            get
            {
                return (global::System.Drawing.Size)this["FormSize"];
            }
            set
            {
                this["FormSize"] = value;
            }
        }

        /// <summary>
        /// ウインドウ表示位置
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public global::System.Drawing.Point FormPosition
        {
            get
            {
                return (global::System.Drawing.Point)this["FormPosition"];
            }
            set
            {
                this["FormPosition"] = value;
            }
        }

        /// <summary>
        /// フォルダーツリーの幅
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("200")]
        public int LeftWidth
        {
            get
            {
                return (int)this["LeftWidth"];
            }
            set
            {
                this["LeftWidth"] = value;
            }
        }

        /// <summary>
        /// ファイルツリーの幅
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("200")]
        public int CenterWidth
        {
            get
            {
                return (int)this["CenterWidth"];
            }
            set
            {
                this["CenterWidth"] = value;
            }
        }

        /// <summary>
        /// 表示フォント
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("MS UI Gothic, 10.2pt")]
        public global::System.Drawing.Font Font
        {
            get
            {
                return (global::System.Drawing.Font)this["Font"];
            }
            set
            {
                this["Font"] = value;
            }
        }

        /// <summary>
        /// テキストファイルの文字コード
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("shift_jis")]
        public string CharCode
        {
            get
            {
                return (string)this["CharCode"];
            }
            set
            {
                this["CharCode"] = value;
            }
        }

        /// <summary>
        /// 保存時の改行コード（0:CRLF、それ以外:LF）
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int CrCode
        {
            get
            {
                return (int)this["CrCode"];
            }
            set
            {
                this["CrCode"] = value;
            }
        }

        /// <summary>
        /// 分割文字列
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue(":")]
        public string Separater
        {
            get
            {
                return (string)this["Separater"];
            }
            set
            {
                this["Separater"] = value;
            }
        }

        /// <summary>
        /// 分割文字列の有効長
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public int SepLen
        {
            get
            {
                return (int)this["SepLen"];
            }
            set
            {
                this["SepLen"] = value;
            }
        }

        /// <summary>
        /// 分割文字列の例外となる正規表現（改行区切り）
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("https?://")]
        public string SepRegex
        {
            get
            {
                return (string)this["SepRegex"];
            }
            set
            {
                this["SepRegex"] = value;
            }
        }

        /// <summary>
        /// マスク表示対象項目（改行区切り）
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("password")]
        public string MaskList
        {
            get
            {
                return (string)this["MaskList"];
            }
            set
            {
                this["MaskList"] = value;
            }
        }

        /// <summary>
        /// マスク表示
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Masking
        {
            get
            {
                return (bool)this["Masking"];
            }
            set
            {
                this["Masking"] = value;
            }
        }

        /// <summary>
        /// ファイル名を１行目と同期させる
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool NameSync
        {
            get
            {
                return (bool)this["NameSync"];
            }
            set
            {
                this["NameSync"] = value;
            }
        }

        /// <summary>
        /// データ保存ルートフォルダー
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RootPath
        {
            get
            {
                return (string)this["RootPath"];
            }
            set
            {
                this["RootPath"] = value;
            }
        }

        /// <summary>
        /// 最後に選択したフォルダー
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastFolder
        {
            get
            {
                return (string)this["LastFolder"];
            }
            set
            {
                this["LastFolder"] = value;
            }
        }

        /// <summary>
        /// パスワード保持時間（ミリ秒）
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("180000")]
        public uint PassTimeout
        {
            get
            {
                return (uint)this["PassTimeout"];
            }
            set
            {
                this["PassTimeout"] = value;
            }
        }

        /// <summary>
        /// CTB暗号強度（0:未測定）
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int CtbLevel
        {
            get
            {
                return (int)this["CtbLevel"];
            }
            set
            {
                this["CtbLevel"] = value;
            }
        }
    }
}
