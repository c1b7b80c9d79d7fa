/*
 * Keeps every behaviour in the collection attached to the collection's host element. All items
 * attach or detach together when the collection does, and single items follow as they are added or
 * removed.
 */
using System.Windows;

public sealed class BehaviorCollection : AttachableCollection<Behavior>
{
	protected override void OnAttached()
	{
	    using (FreezableCollection<Behavior>.Enumerator enumerator = base.GetEnumerator())
	    {
		while (enumerator.MoveNext())
		{
		    enumerator.Current.Attach(this.AssociatedObject);
		}
	    }
	}

	protected override void OnDetaching()
	{
	    using (FreezableCollection<Behavior>.Enumerator enumerator = base.GetEnumerator())
	    {
		while (enumerator.MoveNext())
		{
		    enumerator.Current.Detach();
		}
	    }
	}

	internal override void OnItemAdded(Behavior item)
	{
	    // Items added before the collection has a host stay unattached until OnAttached attaches
	    // them.
	    if (item != null && this.AssociatedObject != null)
	    {
		item.Attach(this.AssociatedObject);
	    }
	}

	internal override void OnItemRemoved(Behavior item)
	{
	    if (item != null && ((AttachedHost)item).GetAssociatedObject() != null)
	    {
		item.Detach();
	    }
	}

	protected override Freezable CreateInstanceCore()
	{
	    return new BehaviorCollection();
	}
}
