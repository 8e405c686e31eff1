namespace SCU.Properties {
    /// <summary>
    ///   English texts: Form_Update reads them by key through a ResourceManager of this type.
    /// </summary>
    internal class ResourceEn {
    }
}
