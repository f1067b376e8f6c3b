namespace IrisPda {
    using System.Drawing;
    
    
    /// <summary>
    ///   A strongly-typed class for looking up themed images.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Images {
        
        private static Renvaren.ImageManager.ImageManager _imageManager;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Images() {
        }
        
        /// <summary>
        ///   Returns the cached ImageManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static Renvaren.ImageManager.ImageManager ImageManager {
            get {
                if (object.ReferenceEquals(_imageManager, null)) {
                    Renvaren.ImageManager.ImageManager manager = new Renvaren.ImageManager.ImageManager(typeof(Images));
                    _imageManager = manager;
                }
                return _imageManager;
            }
        }
        
        /// <summary>
        ///   Returns the image with the given name.
        /// </summary>
        internal static Bitmap GetImage(string name) {
            return ImageManager.GetImage(name);
        }
    }
}
