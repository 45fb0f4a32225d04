/// <summary>
/// A listener that ErrorRecord hands each record to.
/// </summary>
internal delegate void ErrorRecordEventHandler(object sender, ErrorRecordEventArgs e);
