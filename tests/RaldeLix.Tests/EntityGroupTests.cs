/*
 * Checks that an editable entity group runs its specialization hook only once, and that its
 * Entities view follows adds, removals and clearing.
 */
using RaldeLix.Model;

namespace RaldeLix.Tests;

public class EntityGroupTests
{
    /// <summary>
    /// Minimal concrete group that counts SpecializeConstructor calls and stores entities straight
    /// in the inherited EntitiesList.
    /// </summary>
    private class CountingGroup : EditableEntityGroup<IEntity>
    {
        public int SpecializeCount { get; private set; }

        protected override void SpecializeConstructor() => SpecializeCount++;

        public override void Add(IEntity item) => EntitiesList.Add(item);

        public override List<IEntity> GetEntities() => EntitiesList;

        public override void Remove(IEntity item) => RemoveEntity(item);

        public override void CopyInto(IEntityGroup toBeCopied) { }

        public override IEntityGroup GetClone() => new CountingGroup();
    }

    [Fact]
    public void SpecializeConstructorRunsOnceAndEntitiesFollowEdits()
    {
        var group = new CountingGroup();
        IEntity first = new ConstraintLine(), second = new ImposedCalculationPoint();
        group.Add(first);
        group.Add(second);

        group.RemoveEntity(first);
        Assert.Equal([second], group.Entities);
        group.ClearEntities();

        // A count of one after all the edits shows that none of them ran the hook again.
        Assert.Equal(1, group.SpecializeCount);
        Assert.Empty(group.Entities);
    }
}
