/*
 * Gathers a layout's key descriptors and re-raises the refresh request of each key added through
 * Add as the collection's own RefreshKeyRequired, so one listener hears every such key. Removing
 * by index unhooks that handler and clears the key's parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Renvaren.Controls.Keyboard
{
	public class KeyDescriptorCollection : CollectionBase
	{
		internal IParentControl m_Parent;
		#region Events

		internal event RefreshKeyRequiredEventHandler RefreshKeyRequired;

		protected virtual void OnRefreshKeyRequired(KeyDescriptorEventArgs anArgs)
		{
			if (RefreshKeyRequired != null)
				RefreshKeyRequired(this, anArgs);
		}
		#endregion
		public KeyDescriptorCollection()
		{
		}

		public void Add(KeyDescriptor anItem)
		{
			anItem.RefreshKeyRequired += KeyDescriptor_RefreshKeyRequired;
			// A key added before the collection has a parent keeps whatever parent it already had.
			if (m_Parent != null)
			{
				anItem.m_Parent = m_Parent;
			}
			List.Add(anItem);
		}

		private void KeyDescriptor_RefreshKeyRequired(object sender, KeyDescriptorEventArgs e)
		{
			OnRefreshKeyRequired(e);
		}

		public void Remove(int anIndex)
		{
			// Checked first so a bad index throws IndexOutOfRangeException before any key is
			// detached.
			if (anIndex > Count - 1 || anIndex < 0)
			{
				throw new IndexOutOfRangeException();
			}
			if (List[anIndex] != null)
			{
				if (List[anIndex] is KeyDescriptor)
				{
					var kd = List[anIndex] as KeyDescriptor;
					if (kd != null)
					{
						kd.RefreshKeyRequired -= KeyDescriptor_RefreshKeyRequired;
						kd.m_Parent = null;
					}
				}
			}
			List.RemoveAt(anIndex);
		}

		public KeyDescriptor this[int index]
		{
			get { return ((KeyDescriptor) (List[index])); }
			// Unlike Add, the setter hooks no refresh handler and sets no parent.
			set { List[index] = value; }
		}

		public int IndexOf(KeyDescriptor value)
		{
			return List.IndexOf(value);
		}
	}
}
