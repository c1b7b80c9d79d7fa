public delegate void StatusEventHandler(object sender, ErrorEventArgs e);
