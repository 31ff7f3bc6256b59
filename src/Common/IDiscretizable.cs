/*
 * Something that can report whether it is ready and produce an IDiscretized.
 */
namespace RaldeLix.Common;

public interface IDiscretizable
{
    IDiscretized Discretize();
    bool IsDiscretizable();
}
