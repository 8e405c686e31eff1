namespace SCU.Properties {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceZh {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceZh() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SCU.Properties.ResourceZh", typeof(ResourceZh).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆盖当前线程的 CurrentUICulture 属性，对
        ///   使用此强类型资源类的所有资源查找执行重写。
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
        
        internal static string ApplicationInstallationFailed_Text {
            get {
                return ResourceManager.GetString("ApplicationInstallationFailed.Text", resourceCulture);
            }
        }
        
        internal static string ApplicationVerificationFailed_Text {
            get {
                return ResourceManager.GetString("ApplicationVerificationFailed.Text", resourceCulture);
            }
        }
        
        internal static string button_update_Text {
            get {
                return ResourceManager.GetString("button_update.Text", resourceCulture);
            }
        }
        
        internal static string Cancel_Text {
            get {
                return ResourceManager.GetString("Cancel.Text", resourceCulture);
            }
        }
        
        internal static string checkForUpdatesButton_Text {
            get {
                return ResourceManager.GetString("checkForUpdatesButton.Text", resourceCulture);
            }
        }
        
        internal static string DeviceFailed_Text {
            get {
                return ResourceManager.GetString("DeviceFailed.Text", resourceCulture);
            }
        }
        
        internal static string DeviceStatus_1_Text {
            get {
                return ResourceManager.GetString("DeviceStatus_1.Text", resourceCulture);
            }
        }
        
        internal static string DeviceStatus_2_Text {
            get {
                return ResourceManager.GetString("DeviceStatus_2.Text", resourceCulture);
            }
        }
        
        internal static string DeviceStatus_3_Text {
            get {
                return ResourceManager.GetString("DeviceStatus_3.Text", resourceCulture);
            }
        }
        
        internal static string DeviceStatus_4_Text {
            get {
                return ResourceManager.GetString("DeviceStatus_4.Text", resourceCulture);
            }
        }
        
        internal static string Download_Text {
            get {
                return ResourceManager.GetString("Download.Text", resourceCulture);
            }
        }
        
        internal static string EraseApps_Text {
            get {
                return ResourceManager.GetString("EraseApps.Text", resourceCulture);
            }
        }
        
        internal static string EraseAppsFailed_Text {
            get {
                return ResourceManager.GetString("EraseAppsFailed.Text", resourceCulture);
            }
        }
        
        internal static string FirmwareRepair_Text {
            get {
                return ResourceManager.GetString("FirmwareRepair.Text", resourceCulture);
            }
        }
        
        internal static string FoundTheLatestFirmware_Text {
            get {
                return ResourceManager.GetString("FoundTheLatestFirmware.Text", resourceCulture);
            }
        }
        
        internal static string InstallingTheApplication_Text {
            get {
                return ResourceManager.GetString("InstallingTheApplication.Text", resourceCulture);
            }
        }
        
        internal static string LANRODEXGoNewVersionUpdate_Text {
            get {
                return ResourceManager.GetString("LANRODEXGoNewVersionUpdate.Text", resourceCulture);
            }
        }
        
        internal static string label2_Text {
            get {
                return ResourceManager.GetString("label2.Text", resourceCulture);
            }
        }
        
        internal static string label3_Text {
            get {
                return ResourceManager.GetString("label3.Text", resourceCulture);
            }
        }
        
        internal static string NotDisconnectDuring_Text {
            get {
                return ResourceManager.GetString("NotDisconnectDuring.Text", resourceCulture);
            }
        }
        
        internal static string NotUpdateable_Text {
            get {
                return ResourceManager.GetString("NotUpdateable.Text", resourceCulture);
            }
        }
        
        internal static string OK_Text {
            get {
                return ResourceManager.GetString("OK.Text", resourceCulture);
            }
        }
        
        internal static string PleaseClickUpdate_Text {
            get {
                return ResourceManager.GetString("PleaseClickUpdate.Text", resourceCulture);
            }
        }
        
        internal static string RebootAndRunTheNewSpplication_Text {
            get {
                return ResourceManager.GetString("RebootAndRunTheNewSpplication.Text", resourceCulture);
            }
        }
        
        internal static string Rename_Text {
            get {
                return ResourceManager.GetString("Rename.Text", resourceCulture);
            }
        }
        
        internal static string RestartFailed_Text {
            get {
                return ResourceManager.GetString("RestartFailed.Text", resourceCulture);
            }
        }
        
        internal static string ServerAbnormal_Text {
            get {
                return ResourceManager.GetString("ServerAbnormal.Text", resourceCulture);
            }
        }
        
        internal static string StartCheckingTheApplication_Text {
            get {
                return ResourceManager.GetString("StartCheckingTheApplication.Text", resourceCulture);
            }
        }
        
        internal static string TheDeviceIsDisconnected_Text {
            get {
                return ResourceManager.GetString("TheDeviceIsDisconnected.Text", resourceCulture);
            }
        }
        
        internal static string UpdateFailure_Text {
            get {
                return ResourceManager.GetString("UpdateFailure.Text", resourceCulture);
            }
        }
        
        internal static string UpdateIsTerminated_Text {
            get {
                return ResourceManager.GetString("UpdateIsTerminated.Text", resourceCulture);
            }
        }
        
        internal static string updateLater_Text {
            get {
                return ResourceManager.GetString("updateLater.Text", resourceCulture);
            }
        }
        
        internal static string updateMessgeLabel_Text {
            get {
                return ResourceManager.GetString("updateMessgeLabel.Text", resourceCulture);
            }
        }
        
        internal static string UpdateSucceed_Text {
            get {
                return ResourceManager.GetString("UpdateSucceed.Text", resourceCulture);
            }
        }
        
        internal static string UpdatingData_Text {
            get {
                return ResourceManager.GetString("UpdatingData.Text", resourceCulture);
            }
        }
        
        internal static string WriteFailed_Text {
            get {
                return ResourceManager.GetString("WriteFailed.Text", resourceCulture);
            }
        }
    }
}
