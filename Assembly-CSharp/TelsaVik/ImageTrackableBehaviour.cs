namespace TelsaVik {
    /// <summary>
    /// An image target of the scene: binds its object to one target of a database.
    /// </summary>
    public class ImageTrackableBehaviour : IImageTrackableBehaviour {
    }
}
