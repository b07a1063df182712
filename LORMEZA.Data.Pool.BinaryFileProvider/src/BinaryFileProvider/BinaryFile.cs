/*
 * Declares an empty public class that has no members and no behavior of its own.
 */
namespace LORMEZA.Data.Pool.BinaryFileProvider
{
    public class BinaryFile
    {
    }
}
