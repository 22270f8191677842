namespace ActionLib.Engine.Resources
{
    /// <summary>
    /// Placeholder for a sprite's art, which is not loaded here.
    /// </summary>
    public class SpriteResource
    {
    }
}
