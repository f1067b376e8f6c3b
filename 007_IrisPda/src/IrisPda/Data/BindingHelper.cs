/*
 * Extension methods that detach a Windows Forms BindingSource from its data and attach it again.
 * UnbindBindingSource comes first: it turns off notifications, suspends binding and ends or
 * cancels the edit on the current object. RebindBindingSource then sets the new data, turns
 * notifications back on and refreshes the controls. Calls are meant to come in that pair around a
 * change of the bound object.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace IrisPda.Data
{
    /// <summary>
    /// Enable simple helper methods for the binding of masked and search-enabled text boxes, based on patterns in
    /// Microsoft P&amp;P survey application
    /// </summary>
    /// <see cref="http://msdn.microsoft.com/en-us/library/ff647076.aspx"/>
    public static class BindingHelper
    {
        /// <summary>
        /// Leave Edit mode on the current object and detach the binding source
        /// from its current DataSource.
        /// </summary>
        /// <param name="source">The binding source or child source to unset.</param>
        /// <param name="cancel">If true the current object edit will be canceled instead of finalized.</param>
        /// <param name="isRoot">If true perform operations that are relevant only for the root of child binding hierarchies.</param>
        public static void UnbindBindingSource(this BindingSource source, bool cancel, bool isRoot)
        {
            IEditableObject current = null;

            // Current is read before binding is suspended and the root source is cleared, because
            // afterwards it is no longer reachable. A position of -1 means nothing is selected,
            // and then no edit is ended. Only the root drops its DataSource, while child sources
            // keep theirs.
            if (source.DataSource != null && source.Position > -1)
            {
                current = source.Current as IEditableObject;
            }

            // don't raise more change notifications while we re-bind to the controls
            source.RaiseListChangedEvents = false;

            // stop listening from the binding source events and clear the controls
            source.SuspendBinding();

            // eliminate the current reference to make sure event consumers
            // don't have stale memory to work with...
            if (isRoot)
                source.DataSource = null;

            // if we were really editing something, exit edit mode
            if (current == null)
                return;

            // cancel chooses CancelEdit, which throws away pending changes on the object.
            // Otherwise EndEdit commits them.
            if (cancel)
            {
                current.CancelEdit();
            }
            else
            {
                current.EndEdit();
            }
        }

        /// <summary>
        /// Attach the binding source dateSource to the new data object instance.
        /// </summary>
        /// <param name="source">The binding source or child source to set.</param>
        /// <param name="data">The new data source value.</param>
        public static void RebindBindingSource(this BindingSource source, object data)
        {
            RebindBindingSource(source, data, false);
        }

        /// <summary>
        /// Attach the binding source dateSource to the new data object instance.
        /// </summary>
        /// <param name="source">The binding source or child source to set.</param>
        /// <param name="data">The new data source value.</param>
        /// <param name="metadataChanged">If true the structure of the data source has changed, not just its value.</param>
        public static void RebindBindingSource(this BindingSource source, object data, bool metadataChanged)
        {
            // A null data argument keeps the current DataSource, so a child source that kept its
            // own can simply be resumed.
            if (data != null)
            {
                source.DataSource = data;
            }

            source.RaiseListChangedEvents = true;

            source.ResumeBinding();

            // ResetBindings runs last so the controls read the values again after binding resumes.
            // Passing true also makes them read the property structure again.
            source.ResetBindings(metadataChanged);
        }
    }
}
