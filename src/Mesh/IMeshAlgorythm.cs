/*
 * Contract whose Compute builds a mesh of type T from an IMesher<U>.
 */
namespace RaldeLix.Mesh;

public interface IMeshAlgorythm<T, U> where T : IMesh
{
    T Compute(IMesher<U> mesher);
}
