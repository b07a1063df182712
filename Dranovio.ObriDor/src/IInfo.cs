namespace Dranovio.ObriDor
{
    /// <summary>
    /// Marks a class that JConfig loads from, and saves to, one XML file.
    /// </summary>
    public interface IInfo
    {
    }
}
