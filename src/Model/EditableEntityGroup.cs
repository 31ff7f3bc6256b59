namespace RaldeLix.Model;

public abstract class EditableEntityGroup<TEntity> : EntityGroup, IEditableEntityGroup<TEntity>
    where TEntity : IEntity
{
    /// <summary>
    /// The base constructor already calls SpecializeConstructor, so for these groups it runs twice.
    /// </summary>
    public EditableEntityGroup()
    {
        SpecializeConstructor();
    }

    public abstract void Add(TEntity item);

    public abstract List<TEntity> GetEntities();

    public abstract void Remove(TEntity item);
}
