using System;
using System.Collections;

namespace Renvaren.Controls.Keyboard
{
	/// <summary>
	/// The layouts of a CustomKeyboard. Each layout added gets the keyboard's parent control, and
	/// the layouts' refresh and resize requests are passed on to whoever listens here.
	/// </summary>
	public class Keyboard : CollectionBase, IDisposable
	{
		internal IParentControl m_Parent;

		#region Events

		internal event EventHandler RefreshRequired;
		internal event EventHandler ResizeRequired;
		internal event RefreshKeyRequiredEventHandler RefreshKeyRequired;

		private void Layout_RefreshRequired(object sender, EventArgs e)
		{
			if (RefreshRequired != null)
				RefreshRequired(this, e);
		}

		private void Layout_ResizeRequired(object sender, EventArgs e)
		{
			if (ResizeRequired != null)
				ResizeRequired(this, e);
		}

		private void Layout_RefreshKeyRequired(object sender, KeyDescriptorEventArgs e)
		{
			if (RefreshKeyRequired != null)
				RefreshKeyRequired(this, e);
		}

		#endregion

		public void Add(Layout anItem)
		{
			anItem.Parent = m_Parent;
			anItem.RefreshRequired += Layout_RefreshRequired;
			anItem.ResizeRequired += Layout_ResizeRequired;
			anItem.RefreshKeyRequired += Layout_RefreshKeyRequired;
			List.Add(anItem);
		}

		public Layout this[int index]
		{
			get { return (Layout)List[index]; }
		}

		/// <summary>
		/// Removes every layout and stops listening to them; the layouts themselves stay usable.
		/// </summary>
		public new void Clear()
		{
			for (int i = 0; i < Count; i++)
				Detach(this[i]);
			base.Clear();
		}

		public void Dispose()
		{
			for (int i = 0; i < Count; i++)
			{
				Layout l = this[i];
				Detach(l);
				l.Dispose();
			}
			base.Clear();
		}

		private void Detach(Layout aLayout)
		{
			aLayout.RefreshRequired -= Layout_RefreshRequired;
			aLayout.ResizeRequired -= Layout_ResizeRequired;
			aLayout.RefreshKeyRequired -= Layout_RefreshKeyRequired;
			aLayout.Parent = null;
		}
	}
}
