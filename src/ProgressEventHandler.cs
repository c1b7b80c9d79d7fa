public delegate void ProgressEventHandler(object sender, ValueChangedEventArgs e);
