/*
 * Event argument that carries one ElementInfo, set once in the constructor and exposed read-only
 * through SourceItem.
 */
using System;
using BEwX9wemMLmgJePWYxD;

namespace Notifications
{
	internal class ItemEventArgs : EventArgs
	{
		private ElementInfo sourceItem;

		public ItemEventArgs(ElementInfo sourceItem)
		{
			this.sourceItem = sourceItem;
		}

		public ElementInfo SourceItem
		{
			get
			{
				return sourceItem;
			}
		}
	}
}
