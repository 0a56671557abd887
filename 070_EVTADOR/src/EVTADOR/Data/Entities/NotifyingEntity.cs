/*
 * Base class for entities with an identifier of type TId and a version number, both stored through
 * the inherited GetValue and SetValue helpers. An entity counts as transient while its Id equals
 * default(TId), and equality and hashing rest on that rule.
 */
namespace EVTADOR.Data.Entities
{
    using System;
    using EVTADOR.Data.Entities.Base;

    [Serializable]
    public abstract class NotifyingEntity<TId> : NotifyingObject, ITransientEntity
    {
        public virtual TId Id
        {
            get { return GetValue(() => Id); }
            protected set { SetValue(() => Id, value); }
        }

        public virtual bool IsTransient
        {
            get { return IsTransientImpl(this); }
        }

        public virtual int Version
        {
            get { return GetValue(() => Version); }
            set { SetValue(() => Version, value); }
        }

        private Type GetUnproxiedType()
        {
            return GetType();
        }

        private static bool IsTransientImpl(NotifyingEntity<TId> obj)
        {
            return obj != null && Equals(obj.Id, default(TId));
        }

        public virtual bool Equals(NotifyingEntity<TId> other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            // Saved entities are equal when their Ids match and one type is assignable from the
            // other, e.g. Id 5 on a base type and on its subclass; unsaved ones, such as two with
            // Id 0 for an int key, are equal only by reference.
            if (!IsTransientImpl(this) && !IsTransientImpl(other) && Equals(Id, other.Id))
            {
                var otherType = other.GetUnproxiedType();
                var thisType = GetUnproxiedType();
                return thisType.IsAssignableFrom(otherType) || otherType.IsAssignableFrom(thisType);
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as NotifyingEntity<TId>);
        }

        public override int GetHashCode()
        {
            // Unsaved entities use the base hash and saved ones hash their Id, so equal saved
            // entities share a hash code.
            if (Equals(Id, default(TId))) return base.GetHashCode();
            return Id.GetHashCode();
        }
    }
}
