using System.Collections.Generic;

namespace RaldeLix.Common
{
    /// <summary>
    /// Interface for all Geometrie that are a group of ITsGeometry
    /// </summary>
    public interface ITsGroupGeometry
    {
        /// <summary>
        /// Create a List of all ITsPunctual contained here inside.
        /// All nested ITsGroupGeometry included here are also processed
        /// </summary>
        List<ITsGeometry> CreateGeometries();
    }
}
