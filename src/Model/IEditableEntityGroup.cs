namespace RaldeLix.Model
{
    /// <summary>
    /// Represents an entity group whose entities can be added and removed.
    /// </summary>
    public interface IEditableEntityGroup<TEntity> : IEntityGroup
    {
        void Add(TEntity item);
        void Remove(TEntity item);
    }
}
