namespace Iris.Synchronizer.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Iris.Synchronizer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string ApplicationTitle {
            get {
                return ResourceManager.GetString("ApplicationTitle", resourceCulture);
            }
        }
        internal static string changesuploaded {
            get {
                return ResourceManager.GetString("changesuploaded", resourceCulture);
            }
        }
        internal static string ConnectingToDevice {
            get {
                return ResourceManager.GetString("ConnectingToDevice", resourceCulture);
            }
        }
        internal static string DatabaseNotInstalled {
            get {
                return ResourceManager.GetString("DatabaseNotInstalled", resourceCulture);
            }
        }
        internal static string DeviceNotConnected {
            get {
                return ResourceManager.GetString("DeviceNotConnected", resourceCulture);
            }
        }
        internal static string ExceptionInfo {
            get {
                return ResourceManager.GetString("ExceptionInfo", resourceCulture);
            }
        }
        internal static string FinishedLoadingDatabasefile {
            get {
                return ResourceManager.GetString("FinishedLoadingDatabasefile", resourceCulture);
            }
        }
        internal static string InboxNotCommited {
            get {
                return ResourceManager.GetString("InboxNotCommited", resourceCulture);
            }
        }
        internal static string InboxNotCommitedWarning {
            get {
                return ResourceManager.GetString("InboxNotCommitedWarning", resourceCulture);
            }
        }
        internal static string InstallationFinished {
            get {
                return ResourceManager.GetString("InstallationFinished", resourceCulture);
            }
        }
        internal static string InstallDatabaseCaption {
            get {
                return ResourceManager.GetString("InstallDatabaseCaption", resourceCulture);
            }
        }
        internal static string InstallDatabaseOnDevice {
            get {
                return ResourceManager.GetString("InstallDatabaseOnDevice", resourceCulture);
            }
        }
        internal static string InstallDatabaseWarning {
            get {
                return ResourceManager.GetString("InstallDatabaseWarning", resourceCulture);
            }
        }
        internal static string LoadingDatabasefile {
            get {
                return ResourceManager.GetString("LoadingDatabasefile", resourceCulture);
            }
        }
        internal static string Nochangesuploaded {
            get {
                return ResourceManager.GetString("Nochangesuploaded", resourceCulture);
            }
        }
        internal static string PrepareLoadingDatabasefile {
            get {
                return ResourceManager.GetString("PrepareLoadingDatabasefile", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap sync_bothways {
            get {
                object obj = ResourceManager.GetObject("sync_bothways", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap sync_to_handheld {
            get {
                object obj = ResourceManager.GetObject("sync_to_handheld", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap sync_to_inbox {
            get {
                object obj = ResourceManager.GetObject("sync_to_inbox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string SynchronizationFinished {
            get {
                return ResourceManager.GetString("SynchronizationFinished", resourceCulture);
            }
        }
        internal static string SynchronizeCancelled {
            get {
                return ResourceManager.GetString("SynchronizeCancelled", resourceCulture);
            }
        }
        internal static string SynchronizeCancelStarted {
            get {
                return ResourceManager.GetString("SynchronizeCancelStarted", resourceCulture);
            }
        }
        internal static string SynchronizeFinishedWithErrors {
            get {
                return ResourceManager.GetString("SynchronizeFinishedWithErrors", resourceCulture);
            }
        }
        internal static string SynchronizeFinishedWithWarnings {
            get {
                return ResourceManager.GetString("SynchronizeFinishedWithWarnings", resourceCulture);
            }
        }
        internal static string Synchronizing {
            get {
                return ResourceManager.GetString("Synchronizing", resourceCulture);
            }
        }
        internal static string SynchronizingCompleted {
            get {
                return ResourceManager.GetString("SynchronizingCompleted", resourceCulture);
            }
        }
        internal static string SyncronizeCouldNotCommit {
            get {
                return ResourceManager.GetString("SyncronizeCouldNotCommit", resourceCulture);
            }
        }
        internal static string SyncronizeFailed {
            get {
                return ResourceManager.GetString("SyncronizeFailed", resourceCulture);
            }
        }
        internal static string WaitMessage {
            get {
                return ResourceManager.GetString("WaitMessage", resourceCulture);
            }
        }
    }
}
