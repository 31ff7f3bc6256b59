/*
 * Holds a settable pair of first and last element indices.
 */
namespace RaldeLix.Mesh;

public class Zone1D
{
    public int FirstElementIndex { get; set; }
    public int LastElementIndex { get; set; }
}
