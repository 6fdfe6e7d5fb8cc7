using System;
using System.Threading;
using Xunit;

namespace ObreTo.Tests
{
    /// <summary>Waits for the completion event of a Model's asynchronous call</summary>
    public static class Wait
    {
        public static T For<T>(Action<Action<T>> start)
        {
            T result = default(T);
            var done = new ManualResetEvent(false);
            // result is set before Set(), so it is assigned once WaitOne returns true.
            start(r => { result = r; done.Set(); });
            // After 60 s the test fails instead of blocking.
            Assert.True(done.WaitOne(60000), "the Model raised no completion event");
            return result;
        }
    }
}
