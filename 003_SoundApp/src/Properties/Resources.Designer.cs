namespace SoundApp.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SoundApp.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookup の現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号01 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号02 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号03 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号04 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号04", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号05 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号05", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号06 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号06", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号07 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号07", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号08 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号08", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号09 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号09", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号10 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号11 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号12 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号13 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号13", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号14 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号15 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号16 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号17 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号17", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号18 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号18", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号19 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号19", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号20 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号21 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号22 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号22", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号23 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号23", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号24 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号25 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号25", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号26 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号26", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号27 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号27", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号28 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号28", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号29 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号29", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号30 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号31 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号31", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号32 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号33 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号33", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号34 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号34", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号35 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号35", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号36 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号37 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号37", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500_発音記号38 {
            get {
                object obj = ResourceManager.GetObject("TS500_発音記号38", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon TS500アイコン {
            get {
                object obj = ResourceManager.GetObject("TS500アイコン", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集_ポーズ間隔1 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集_ポーズ間隔1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集_ポーズ間隔2 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集_ポーズ間隔2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集_ポーズ間隔3 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集_ポーズ間隔3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集_音声操作_モニタ {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集_音声操作_モニタ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集_音声操作_モニタ不可 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集_音声操作_モニタ不可", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集_音声操作_停止 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集_音声操作_停止", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集_音声操作_再生 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集_音声操作_再生", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集_音声操作_再生不可 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集_音声操作_再生不可", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集_音声操作_録音 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集_音声操作_録音", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集_音声操作_録音不可 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集_音声操作_録音不可", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集アイコン_ミキシング {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集アイコン_ミキシング", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集アイコン_ミキシング02 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集アイコン_ミキシング02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集アイコン_割付削除 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集アイコン_割付削除", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集アイコン_割付削除02 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集アイコン_割付削除02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集アイコン_録音再生 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集アイコン_録音再生", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集アイコン_録音再生02 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集アイコン_録音再生02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集アイコン_音声取込 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集アイコン_音声取込", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集アイコン_音声取込02 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集アイコン_音声取込02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集アイコン_音声合成 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集アイコン_音声合成", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集アイコン_音声合成02 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集アイコン_音声合成02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集アイコン_音量調整 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集アイコン_音量調整", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集アイコン_音量調整02 {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集アイコン_音量調整02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500メッセージ編集バック {
            get {
                object obj = ResourceManager.GetObject("TS500メッセージ編集バック", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_ミキシング {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_ミキシング", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_ミキシング02 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_ミキシング02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_ミキシング03 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_ミキシング03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_割付削除 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_割付削除", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_割付削除02 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_割付削除02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_割付削除03 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_割付削除03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_録音再生 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_録音再生", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_録音再生02 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_録音再生02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_録音再生03 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_録音再生03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_音声取込 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_音声取込", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_音声取込02 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_音声取込02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_音声取込03 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_音声取込03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_音声合成 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_音声合成", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_音声合成02 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_音声合成02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_音声合成03 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_音声合成03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_音声結合 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_音声結合", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_音声結合02 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_音声結合02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_音声結合03 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_音声結合03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_音量調整 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_音量調整", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_音量調整02 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_音量調整02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500上部タブ_メッセージ編集_音量調整03 {
            get {
                object obj = ResourceManager.GetObject("TS500上部タブ_メッセージ編集_音量調整03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TS500最上部帯 {
            get {
                object obj = ResourceManager.GetObject("TS500最上部帯", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
