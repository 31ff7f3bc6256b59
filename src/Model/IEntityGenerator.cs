using RaldeLix.Common;

namespace RaldeLix.Model
{
    /// <summary>
    /// Represents the generator of the entities of an entity group.
    /// </summary>
    public interface IEntityGenerator
    {
        /// <summary>
        /// The parent entityGroup
        /// </summary>
        IEntityGroup Parent { get; }

        /// <summary>
        /// The geometry of the entity.
        /// </summary>
        ITsGroupGeometry? Geometry { get; set; }

    }
}
