/*
 * Tests the static ErrorRecord log. Every Log method builds one record and hands it to each
 * registered listener, and a collection scope appends records to a caller's list until it is
 * disposed. Listeners are process-wide, so the first test removes its own in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Logging4;
using Xunit;

public class ErrorRecordTests
{
    [Fact]
    public void LogsReachEveryListener()
    {
        var records = new List<ErrorRecord>();
        var senders = new List<object>();
        ErrorRecordEventHandler listener = (sender, args) =>
        {
            senders.Add(sender);
            records.Add(args.GetRecord());
        };
        var error = new Exception("boom");
        DateTime before = DateTime.UtcNow;
        ErrorRecord.AddListener(listener);
        // Registering one handler twice makes it fire twice per log with the same record. One
        // RemoveListener drops a single registration, so the six later logs add six records, for 2
        // + 6 = 8.
        ErrorRecord.AddListener(listener);
        try
        {
            ErrorRecord.LogInfo(typeof(int), "info");
            Assert.Equal(2, records.Count);
            Assert.Same(records[0], records[1]);
            ErrorRecord.RemoveListener(listener);
            ErrorRecord.LogWarning(typeof(string), "warning");
            ErrorRecord.LogWarningException(typeof(string), "warning!", error);
            ErrorRecord.LogError(typeof(string), "error", error);
            ErrorRecord.LogDebug(typeof(string), "debug");
            ErrorRecord.LogDebugException(typeof(string), "debug!", error);
            ErrorRecord.LogFormatted(typeof(long), "formatted", "message", error);
        }
        finally
        {
            // Drops the remaining registration, so the unheard log below reaches no one.
            ErrorRecord.RemoveListener(listener);
        }
        ErrorRecord.LogInfo(typeof(int), "unheard");

        Assert.Equal(8, records.Count);
        // Listeners always receive a null sender.
        Assert.All(senders, Assert.Null);
        Assert.Equal(new[] { "info", "info", "warning", "warning!", "error", "debug", "debug!", "formatted" },
            records.ConvertAll(r => r.GetDetail()));
        Assert.Equal(new[] { null, null, null, error, error, null, error, error },
            records.ConvertAll(r => r.GetException()));
        Assert.Equal(typeof(int), records[0].GetRecordType());
        Assert.Equal(typeof(long), records[7].GetRecordType());
        // Only LogFormatted sets Message; the other methods leave it null. TimeStamp is taken in
        // UTC when the record is logged.
        Assert.Null(records[6].Message);
        Assert.Equal("message", records[7].Message);
        Assert.Equal(DateTimeKind.Utc, records[7].TimeStamp.Kind);
        Assert.InRange(records[7].TimeStamp, before, DateTime.UtcNow);
    }

    [Fact]
    public void CollectionScopeGathersUntilDisposed()
    {
        var items = new ArrayList();
        using (var scope = new ErrorRecord.CollectionScope(items))
        {
            ErrorRecord.LogError(typeof(int), "inside", null);
            Assert.Same(items, scope.GetItems());
        }
        ErrorRecord.LogError(typeof(int), "outside", null);
        Assert.Equal("inside", ((ErrorRecord)Assert.Single(items)).GetDetail());

        using (new ErrorRecord.CollectionScope(ArrayList.ReadOnly(new ArrayList())))
        {
            // A read-only list makes the append fail, and the NotSupportedException reaches the
            // logging caller.
            Assert.Throws<NotSupportedException>(() => ErrorRecord.LogInfo(typeof(int), "refused"));
        }
    }

    [Fact]
    public void ToStringAddsMessageOnlyWhenPresent()
    {
        var plain = new ErrorRecord(typeof(int), "x", null, null);
        // ToString joins TimeStamp and detail with " - ", adding the message only when one is
        // given.
        Assert.Equal(plain.TimeStamp + " - x", plain.ToString());
        var full = new ErrorRecord(typeof(int), "x", "m", null);
        Assert.Equal(full.TimeStamp + " - x - m", full.ToString());
    }
}
