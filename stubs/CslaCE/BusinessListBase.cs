// Stand-in for CslaCE (CSLA business object framework for the Compact Framework): editable lists of
// child business objects, bindable as BindingList; valid when all children are valid, dirty when
// any child is dirty.
using System.ComponentModel;

namespace CslaCE.Core
{
    public class ExtendedBindingList<T> : BindingList<T>
    {
    }
}

namespace CslaCE
{
    public abstract class BusinessListBase<T, C> : CslaCE.Core.ExtendedBindingList<C>
        where T : BusinessListBase<T, C>
        where C : CslaCE.Core.BusinessBase
    {
        private bool _isChild;

        /// <summary>The list is saved through its parent object.</summary>
        protected void MarkAsChild()
        {
            _isChild = true;
        }

        public virtual bool IsValid
        {
            get
            {
                foreach (C child in this)
                    if (!child.IsValid)
                        return false;
                return true;
            }
        }

        // Removed children are not kept: the repo deletes them in the database when they are
        // removed, so they do not make the list dirty.
        public virtual bool IsDirty
        {
            get
            {
                foreach (C child in this)
                    if (child.IsDirty)
                        return true;
                return false;
            }
        }
    }
}
