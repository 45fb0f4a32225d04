namespace Diagnostics2
{
    /// <summary>
    /// A sink that a settings store holds; the store tells only the SettingChangeSink ones.
    /// </summary>
    internal interface ICommitSink
    {
    }
}
