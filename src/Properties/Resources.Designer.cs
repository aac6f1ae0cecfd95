namespace MUGEN_Remove_NoBarDisplay_Patch.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MUGEN_Remove_NoBarDisplay_Patch.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   All files に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string Dialog_All_Files {
            get {
                return ResourceManager.GetString("Dialog_All_Files", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択したディレクトリが存在しません に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_CustomDir_Not_Exists {
            get {
                return ResourceManager.GetString("ERROR_CustomDir_Not_Exists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルが存在しません に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_File_Not_Exists {
            get {
                return ResourceManager.GetString("ERROR_File_Not_Exists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択したファイルはMUGENではありません に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_Not_MUGEN {
            get {
                return ResourceManager.GetString("ERROR_Not_MUGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パッチ済みデータが出力されました に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_Patch_Applied {
            get {
                return ResourceManager.GetString("ERROR_Patch_Applied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パッチの回収に失敗しました に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_Patch_Fail {
            get {
                return ResourceManager.GetString("ERROR_Patch_Fail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データの解凍に失敗しました に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_Patch_FailDecompress {
            get {
                return ResourceManager.GetString("ERROR_Patch_FailDecompress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   不明バージョン に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string ERROR_Patch_Unknown {
            get {
                return ResourceManager.GetString("ERROR_Patch_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   完了 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string SUCCESS {
            get {
                return ResourceManager.GetString("SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TEST に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string TEST {
            get {
                return ResourceManager.GetString("TEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ライセンス に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_About_License {
            get {
                return ResourceManager.GetString("UI_About_License", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バージョン に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_About_Version {
            get {
                return ResourceManager.GetString("UI_About_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パッチ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_Apply {
            get {
                return ResourceManager.GetString("UI_Apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パッチを適用したい MUGEN を object こちら{0}/{1}/{2}/{3} に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_DropHint {
            get {
                return ResourceManager.GetString("UI_DropHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ターゲット に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_IOSettings_Input {
            get {
                return ResourceManager.GetString("UI_IOSettings_Input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   出力先 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_IOSettings_OutDir {
            get {
                return ResourceManager.GetString("UI_IOSettings_OutDir", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定ディレクトリ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_IOSettings_OutDir_Customize {
            get {
                return ResourceManager.GetString("UI_IOSettings_OutDir_Customize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ターゲットのあるディレクトリ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_IOSettings_OutDir_Input {
            get {
                return ResourceManager.GetString("UI_IOSettings_OutDir_Input", resourceCulture);
            }
        }
        
        /// <summary>
        ///   出力名 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_IOSettings_OutName {
            get {
                return ResourceManager.GetString("UI_IOSettings_OutName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   拡張子なしのファイル名 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_IOSettings_OutName_BaseName {
            get {
                return ResourceManager.GetString("UI_IOSettings_OutName_BaseName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   拡張子 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_IOSettings_OutName_Extension {
            get {
                return ResourceManager.GetString("UI_IOSettings_OutName_Extension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   元のファイル名 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_IOSettings_OutName_Name {
            get {
                return ResourceManager.GetString("UI_IOSettings_OutName_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   出力設定 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_IOSettings_Output {
            get {
                return ResourceManager.GetString("UI_IOSettings_Output", resourceCulture);
            }
        }
        
        /// <summary>
        ///   一連のパッチの回収可否を入力チェックとして自動で行う に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_IOSettings_ValidateInputCheck {
            get {
                return ResourceManager.GetString("UI_IOSettings_ValidateInputCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   このアプリについて に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_Menu_About {
            get {
                return ResourceManager.GetString("UI_Menu_About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パッチ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_Menu_Apply {
            get {
                return ResourceManager.GetString("UI_Menu_Apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_Menu_File {
            get {
                return ResourceManager.GetString("UI_Menu_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ヘルプ に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_Menu_Help {
            get {
                return ResourceManager.GetString("UI_Menu_Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   設定 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_Menu_IOSettings {
            get {
                return ResourceManager.GetString("UI_Menu_IOSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開く に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_Menu_Open {
            get {
                return ResourceManager.GetString("UI_Menu_Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   オプション に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string UI_Menu_Option {
            get {
                return ResourceManager.GetString("UI_Menu_Option", resourceCulture);
            }
        }
    }
}
