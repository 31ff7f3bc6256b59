/*
 * Base group that owns a mutable entity list, exposed read-only through Entities, plus numbering,
 * a generator and copy hooks for subclasses.
 */
namespace RaldeLix.Model;

public abstract class EntityGroup : IEntityGroup
{
    public EntityGroup()
    {
        // Virtual call from the base constructor: an override runs before the derived constructor
        // body, so it must not rely on values that body assigns.
        SpecializeConstructor();
    }

    public IReadOnlyList<IEntity> Entities => EntitiesList;

    public List<IEntity> EntitiesList { get; set; } = [];

    public int Number { get; set; }

    public int GroupNumber { get; set; }

    /// <inheritdoc/>
    public IEntityGenerator EntityGenerator { get; set; }
    public Action<IEntityGroup> SpecializeCopyInto { get; set; }

    public void ClearEntities()
    {
        EntitiesList.Clear();
    }

    public void RemoveEntity(IEntity entity)
    {
        EntitiesList.Remove(entity);
    }

    /// <summary>
    /// Entity to override to add property into created entities.
    /// </summary>
    protected virtual void SpecializeConstructor()
    {
    }

    /// <inheritdoc/>
    public abstract void CopyInto(IEntityGroup toBeCopied);

    /// <inheritdoc/>
    public abstract IEntityGroup GetClone();
}
