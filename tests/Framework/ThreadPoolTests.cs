using System;
using System.Threading;
using AsynchronousCodeBlocks;
using Xunit;

namespace Melroro.Tests.Framework
{
    public class ThreadPoolTests
    {
        [Fact]
        public void PoolRunsWorkOnItsThreadsAndReportsItsException()
        {
            var pool = new Sonic.Net.ThreadPool(2, 2);
            Exception reported = null;
            var done = new CountdownEvent(3);
            pool._tpThreadExceptionHandler += ex => { reported = ex; done.Signal(); };
            waitableasync.DefaultThreadPool = pool;
            int caller = Thread.CurrentThread.ManagedThreadId, worker = caller;

            new waitableasync(() => { worker = Thread.CurrentThread.ManagedThreadId; done.Signal(); });
            new waitableasync(() => done.Signal());
            new waitableasync(() => throw new InvalidOperationException("boom"));

            Assert.True(done.Wait(10000));
            Assert.NotEqual(caller, worker);
            Assert.Equal("boom", reported.Message);
        }
    }
}
