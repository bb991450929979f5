using System;

namespace DashboardClient.UserObjects
{
    /// <summary>
    /// Base for all "Property"-objects
    /// </summary>
    public abstract class PropertyObject
    {
        public PropertyObject()
        {
        }

        public PropertyObject(object refObj)
        {
            referencedObject = refObj;
        }

        [SL30PropertyGrid.Browsable(false)]
        public object ReferencedObject
        {
            get { return referencedObject; }
        }
        private object referencedObject;

        /// <summary>
        /// Tests weather properties of referenced object and a PropertyObject differ 
        /// </summary>
        public abstract bool IsModified();
        /// <summary>
        /// Sets properties of the object properites of which are determined
        /// </summary>
        public abstract void SetProperties();
        /// <summary>
        /// Saves an object 
        /// </summary>
        public abstract void Save(Action action);

        /// <summary>
        /// Rebinds to another object without copying any of its values.
        /// </summary>
        internal void FromObject(object obj)
        {
            referencedObject = obj;
        }

        internal object CreateShallowCopy()
        {
            Type type = this.GetType();
            // Every subclass needs a public constructor taking the referenced object as its only
            // argument. The copy is bound to the same referenced object, not to a duplicate.
            object newObj = Activator.CreateInstance(type, this.ReferencedObject);
            return newObj;
        }

        internal abstract PropertyObject Restore();
    }
}
