/*
 * Extends ObservableCollection so that a PropertyChanged from any contained item is raised again
 * by the collection, both as its own PropertyChanged and as ElementChanged with the item as
 * sender. Handlers are attached as items enter and detached as they leave.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace PrintEngine.Common
{
	public class ObservableCollectionEx<T> : ObservableCollection<T> where T : INotifyPropertyChanged
	{

		public event PropertyChangedEventHandler ElementChanged;

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			// Old items are detached before new ones are attached, so a Move, which lists the same
			// item in both, ends with exactly one subscription.
			Unsubscribe(e.OldItems);
			Subscribe(e.NewItems);

			base.OnCollectionChanged(e);
		}

		/// <summary>
		/// Clear raises Reset without old items, so the items are unsubscribed here.
		/// </summary>
		protected override void ClearItems()
		{
			Unsubscribe(this);
			base.ClearItems();
		}

		private void Subscribe(IList iList)
		{
			if (iList != null)
			{
				foreach (var item in iList)
				{
					(item as INotifyPropertyChanged).PropertyChanged += OnContainedElementChanged;
				}
			}
		}

		private void Unsubscribe(IList iList)
		{
			if (iList != null)
			{
				foreach (var item in iList)
				{
					(item as INotifyPropertyChanged).PropertyChanged -= OnContainedElementChanged;
				}
			}
		}

		private void OnContainedElementChanged(object sender, PropertyChangedEventArgs e)
		{
			// The collection's PropertyChanged then carries the element's property name, so its
			// listeners must check that name to tell this apart from a change to the collection
			// itself.
			OnPropertyChanged(e);
			OnElementChanged(sender, e);
		}

		protected void OnElementChanged(object sender, PropertyChangedEventArgs e)
		{
			if (ElementChanged != null)
				ElementChanged(sender, e);
		}
	}
}
