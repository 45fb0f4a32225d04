/*
 * Event arguments that carry one ErrorRecord to listeners; the record is set at construction and
 * cannot be changed.
 */
using System;
using System.Windows.Forms;

internal class ErrorRecordEventArgs : System.EventArgs
{
    private readonly Logging4.ErrorRecord record;
    public ErrorRecordEventArgs(Logging4.ErrorRecord errorRecord)
    {
        record = errorRecord;
    }
    public Logging4.ErrorRecord GetRecord()
    {
        return record;
    }
}
