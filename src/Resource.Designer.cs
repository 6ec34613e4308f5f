namespace MelviRix.Monitor {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MelviRix.Monitor.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドし、
        ///   現在のスレッドの CurrentUICulture プロパティをすべてのリソースの検索に使用します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        ///   自動割当 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_AutoAllocate {
            get {
                return ResourceManager.GetString("IDS_AutoAllocate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   キャンセルしました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_CancelSelect {
            get {
                return ResourceManager.GetString("IDS_CancelSelect", resourceCulture);
            }
        }
        /// <summary>
        ///   Channel に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Channel {
            get {
                return ResourceManager.GetString("IDS_Channel", resourceCulture);
            }
        }
        /// <summary>
        ///   チャンネル番号 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_ChannelNo {
            get {
                return ResourceManager.GetString("IDS_ChannelNo", resourceCulture);
            }
        }
        /// <summary>
        ///   チャンネル数／グループ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_ChannelNumPerGroup {
            get {
                return ResourceManager.GetString("IDS_ChannelNumPerGroup", resourceCulture);
            }
        }
        /// <summary>
        ///   表示色 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Color {
            get {
                return ResourceManager.GetString("IDS_Color", resourceCulture);
            }
        }
        /// <summary>
        ///   コピー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Copy {
            get {
                return ResourceManager.GetString("IDS_Copy", resourceCulture);
            }
        }
        /// <summary>
        ///   システム既定値に戻しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Default {
            get {
                return ResourceManager.GetString("IDS_Default", resourceCulture);
            }
        }
        /// <summary>
        ///   フィルタ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Filter {
            get {
                return ResourceManager.GetString("IDS_Filter", resourceCulture);
            }
        }
        /// <summary>
        ///   グリッド表示 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Grid {
            get {
                return ResourceManager.GetString("IDS_Grid", resourceCulture);
            }
        }
        /// <summary>
        ///   グループ名 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_GroupName {
            get {
                return ResourceManager.GetString("IDS_GroupName", resourceCulture);
            }
        }
        /// <summary>
        ///   増しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Increase {
            get {
                return ResourceManager.GetString("IDS_Increase", resourceCulture);
            }
        }
        /// <summary>
        ///   最大値 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Max {
            get {
                return ResourceManager.GetString("IDS_Max", resourceCulture);
            }
        }
        /// <summary>
        ///   最小値 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Min {
            get {
                return ResourceManager.GetString("IDS_Min", resourceCulture);
            }
        }
        /// <summary>
        ///   表示しない に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_No {
            get {
                return ResourceManager.GetString("IDS_No", resourceCulture);
            }
        }
        /// <summary>
        ///   なし に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_None {
            get {
                return ResourceManager.GetString("IDS_None", resourceCulture);
            }
        }
        /// <summary>
        ///   ポイントコメント に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_PointComment {
            get {
                return ResourceManager.GetString("IDS_PointComment", resourceCulture);
            }
        }
        /// <summary>
        ///   ポイント名 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_PointName {
            get {
                return ResourceManager.GetString("IDS_PointName", resourceCulture);
            }
        }
        /// <summary>
        ///   ポイントを選択 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_PointSelect {
            get {
                return ResourceManager.GetString("IDS_PointSelect", resourceCulture);
            }
        }
        /// <summary>
        ///   初期化 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_ResetGroup {
            get {
                return ResourceManager.GetString("IDS_ResetGroup", resourceCulture);
            }
        }
        /// <summary>
        ///   スケール設定を初期値に戻しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_ResetScale {
            get {
                return ResourceManager.GetString("IDS_ResetScale", resourceCulture);
            }
        }
        /// <summary>
        ///   スケール に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Scale {
            get {
                return ResourceManager.GetString("IDS_Scale", resourceCulture);
            }
        }
        /// <summary>
        ///   表示する／しない に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_SelectOrNot {
            get {
                return ResourceManager.GetString("IDS_SelectOrNot", resourceCulture);
            }
        }
        /// <summary>
        ///   Tag Comment に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_TagComment {
            get {
                return ResourceManager.GetString("IDS_TagComment", resourceCulture);
            }
        }
        /// <summary>
        ///   Tag No に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_TagNo {
            get {
                return ResourceManager.GetString("IDS_TagNo", resourceCulture);
            }
        }
        /// <summary>
        ///   Tag 選択 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_TagSelect {
            get {
                return ResourceManager.GetString("IDS_TagSelect", resourceCulture);
            }
        }
        /// <summary>
        ///   時間範囲01 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Trip01 {
            get {
                return ResourceManager.GetString("IDS_Trip01", resourceCulture);
            }
        }
        /// <summary>
        ///   時間範囲02 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Trip02 {
            get {
                return ResourceManager.GetString("IDS_Trip02", resourceCulture);
            }
        }
        /// <summary>
        ///   時間範囲03 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Trip03 {
            get {
                return ResourceManager.GetString("IDS_Trip03", resourceCulture);
            }
        }
        /// <summary>
        ///   時間範囲04 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Trip04 {
            get {
                return ResourceManager.GetString("IDS_Trip04", resourceCulture);
            }
        }
        /// <summary>
        ///   使う に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Use {
            get {
                return ResourceManager.GetString("IDS_Use", resourceCulture);
            }
        }
        /// <summary>
        ///   使う／使わない に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_UseOrNot {
            get {
                return ResourceManager.GetString("IDS_UseOrNot", resourceCulture);
            }
        }
        /// <summary>
        ///   値 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Value {
            get {
                return ResourceManager.GetString("IDS_Value", resourceCulture);
            }
        }
        /// <summary>
        ///   Y軸 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_YAxis {
            get {
                return ResourceManager.GetString("IDS_YAxis", resourceCulture);
            }
        }
        /// <summary>
        ///   Y軸目盛り に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_YAxisTitle {
            get {
                return ResourceManager.GetString("IDS_YAxisTitle", resourceCulture);
            }
        }
        /// <summary>
        ///   ゾーン に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string IDS_Zone {
            get {
                return ResourceManager.GetString("IDS_Zone", resourceCulture);
            }
        }
    }
}
