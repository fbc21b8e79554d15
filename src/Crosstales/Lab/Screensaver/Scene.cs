namespace Crosstales.Lab.Screensaver
{
    /// <summary>
    /// The screensaver's scenes; SC loads each by its name (placeholder names).
    /// </summary>
    public enum Scene
    {
        Scene1,
        Scene2,
        Scene3
    }
}
