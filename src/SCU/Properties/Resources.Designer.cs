namespace SCU.Properties {
    /// <summary>
    ///   The program's images, from Resources.resx.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan = new global::System.Resources.ResourceManager("SCU.Properties.Resources", typeof(Resources).Assembly);
        
        internal static global::System.Drawing.Bitmap SuccessIcon {
            get {
                return ((global::System.Drawing.Bitmap)(resourceMan.GetObject("SuccessIcon")));
            }
        }
        
        internal static global::System.Drawing.Bitmap updateIcon {
            get {
                return ((global::System.Drawing.Bitmap)(resourceMan.GetObject("updateIcon")));
            }
        }
    }
}
