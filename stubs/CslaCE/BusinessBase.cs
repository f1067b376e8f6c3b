// Stand-in for CslaCE (CSLA business object framework for the Compact Framework): editable business
// objects. Tracks new/dirty/deleted/child state, runs the validation rules of a changed property,
// raises PropertyChanged for binding, and saves in process by calling the object's own
// DataPortal_Insert / DataPortal_Update / DataPortal_DeleteSelf.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using CslaCE.Validation;

namespace CslaCE.Core
{
    public abstract class BusinessBase : INotifyPropertyChanged, IEditableObject
    {
        private bool _isNew = true;
        private bool _isDirty = true;
        private bool _isDeleted;
        private bool _isChild;
        private ValidationRules _validationRules;

        public event PropertyChangedEventHandler PropertyChanged;

        protected BusinessBase()
        {
            _validationRules = new ValidationRules(this);
            AddBusinessRules();
            AddAuthorizationRules();
        }

        protected ValidationRules ValidationRules
        {
            get { return _validationRules; }
        }

        protected virtual void AddBusinessRules()
        {
        }

        protected virtual void AddAuthorizationRules()
        {
        }

        protected abstract object GetIdValue();

        /// <summary>No authorization rules are kept, so every property may be written.</summary>
        protected bool CanWriteProperty(string propertyName, bool throwOnFalse)
        {
            return true;
        }

        /// <summary>Runs the rules of the property, marks the object dirty and tells the bindings.</summary>
        protected virtual void PropertyHasChanged(string propertyName)
        {
            _validationRules.CheckRules(propertyName);
            _isDirty = true;
            OnPropertyChanged(propertyName);
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual bool IsValid
        {
            get { return _validationRules.IsValid; }
        }

        public virtual bool IsDirty
        {
            get { return _isDirty; }
        }

        public bool IsNew
        {
            get { return _isNew; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        public virtual bool IsSavable
        {
            get { return IsDirty && IsValid; }
        }

        public BrokenRulesCollection BrokenRulesCollection
        {
            get { return _validationRules.BrokenRules; }
        }

        protected void MarkAsChild()
        {
            _isChild = true;
        }

        protected void MarkNew()
        {
            _isNew = true;
            _isDeleted = false;
            MarkDirty();
        }

        protected void MarkOld()
        {
            _isNew = false;
            MarkClean();
        }

        protected void MarkDeleted()
        {
            _isDeleted = true;
            MarkDirty();
        }

        protected void MarkDirty()
        {
            _isDirty = true;
            OnPropertyChanged(string.Empty);
        }

        protected void MarkClean()
        {
            _isDirty = false;
            OnPropertyChanged(string.Empty);
        }

        /// <summary>Marks a root object for deletion on the next Save.</summary>
        public virtual void Delete()
        {
            if (_isChild)
                throw new NotSupportedException("A child object is deleted through its parent");
            MarkDeleted();
        }

        protected virtual void DataPortal_Insert()
        {
            throw new NotSupportedException("Insert is not supported by " + GetType().Name);
        }

        protected virtual void DataPortal_Update()
        {
            throw new NotSupportedException("Update is not supported by " + GetType().Name);
        }

        protected virtual void DataPortal_DeleteSelf()
        {
            throw new NotSupportedException("Delete is not supported by " + GetType().Name);
        }

        protected virtual void DataPortal_Delete(object criteria)
        {
            throw new NotSupportedException("Delete is not supported by " + GetType().Name);
        }

        /// <summary>Runs the data access for the current state, as the data portal would.</summary>
        internal void SaveSelf()
        {
            if (_isChild)
                throw new NotSupportedException("A child object is saved through its parent");
            if (!IsValid)
            {
                string message = "Object is not valid and can not be saved";
                foreach (BrokenRule rule in BrokenRulesCollection)
                    message += Environment.NewLine + rule.Description;
                throw new ValidationException(message);
            }
            if (!IsDirty)
                return;
            if (_isDeleted)
            {
                if (!_isNew)
                    DataPortal_DeleteSelf();
                MarkNew();
            }
            else
            {
                if (_isNew)
                    DataPortal_Insert();
                else
                    DataPortal_Update();
                MarkOld();
            }
        }

        #region IEditableObject

        // Binding edit: BeginEdit keeps a copy of the object's fields, CancelEdit puts it back.
        private object[] _editCopy;
        private bool _editCopyDirty;
        private List<BrokenRule> _editCopyBroken;

        private List<FieldInfo> StateFields()
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            // Every non-delegate field of the derived classes is copied, with no NotUndoable
            // exclusion as in CSLA's n-level undo. A field that holds an object keeps the same
            // reference, so changes made inside that object are not undone by CancelEdit.
            for (Type t = GetType(); t != typeof(BusinessBase); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!typeof(Delegate).IsAssignableFrom(f.FieldType))
                        fields.Add(f);
            return fields;
        }

        void IEditableObject.BeginEdit()
        {
            if (_editCopy != null)
                return;
            List<FieldInfo> fields = StateFields();
            _editCopy = new object[fields.Count];
            for (int i = 0; i < fields.Count; i++)
                _editCopy[i] = fields[i].GetValue(this);
            _editCopyDirty = _isDirty;
            _editCopyBroken = _validationRules.Snapshot();
        }

        void IEditableObject.CancelEdit()
        {
            if (_editCopy == null)
                return;
            List<FieldInfo> fields = StateFields();
            for (int i = 0; i < fields.Count; i++)
                fields[i].SetValue(this, _editCopy[i]);
            _isDirty = _editCopyDirty;
            _validationRules.Restore(_editCopyBroken);
            _editCopy = null;
            OnPropertyChanged(string.Empty);
        }

        void IEditableObject.EndEdit()
        {
            _editCopy = null;
        }

        #endregion
    }
}

namespace CslaCE
{
    public abstract class BusinessBase<T> : CslaCE.Core.BusinessBase where T : BusinessBase<T>
    {
        /// <summary>
        /// Inserts, updates or deletes the object through its own DataPortal_ methods and returns
        /// the same object; throws ValidationException when the object is not valid.
        /// </summary>
        public virtual T Save()
        {
            SaveSelf();
            return (T)this;
        }
    }

    public class DataPortalException : Exception
    {
        /// <summary>
        /// The businessObject argument is dropped here, while CSLA's DataPortalException keeps it
        /// in its BusinessObject property.
        /// </summary>
        public DataPortalException(string message, object businessObject)
            : base(message)
        {
        }
    }
}
