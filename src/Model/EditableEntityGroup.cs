/*
 * Entity group typed to TEntity that leaves adding, listing and removing entities to subclasses.
 */
namespace RaldeLix.Model;

public abstract class EditableEntityGroup<TEntity> : EntityGroup, IEditableEntityGroup<TEntity>
    where TEntity : IEntity
{
    public abstract void Add(TEntity item);

    public abstract List<TEntity> GetEntities();

    public abstract void Remove(TEntity item);
}
