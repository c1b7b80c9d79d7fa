public delegate void ItemEventHandler(object sender, ItemsChangedEventArgs e);
