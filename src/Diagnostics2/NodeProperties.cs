using System;
using System.Threading;
namespace Diagnostics2
{
    /// <summary>
    /// The view a store hands out. Acquire takes its lock until the returned handle is disposed.
    /// </summary>
    internal sealed class NodeProperties
    {
        public static readonly NodeProperties Default = new NodeProperties();
        private readonly object gate = new object();
        public IDisposable Acquire()
        {
            Monitor.Enter(gate);
            return new Handle(gate);
        }
        private sealed class Handle : IDisposable
        {
            private readonly object gate;
            internal Handle(object gate)
            {
                this.gate = gate;
            }
            public void Dispose()
            {
                Monitor.Exit(gate);
            }
        }
    }
}
