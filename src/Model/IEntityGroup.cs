using System.Collections.Generic;

namespace RaldeLix.Model
{
    /// <summary>
    /// Represents entity group that exposes entity group number, generator and entities.
    /// </summary>
    public interface IEntityGroup 
    {
        /// <summary>
        /// Gets or sets entity group number
        /// </summary>
        int GroupNumber { get; set; }

        IEntityGenerator EntityGenerator { get; set; }

        IReadOnlyList<IEntity> Entities { get; }

        void ClearEntities();

        void RemoveEntity(IEntity entity);
    }
}
