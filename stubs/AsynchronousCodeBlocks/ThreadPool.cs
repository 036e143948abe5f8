// Stand-in for Sonic.Net.ThreadPool (see waitableasync.cs): a pool of background threads,
// started as work comes in up to the maximum; an exception thrown by a work item is handed to
// _tpThreadExceptionHandler.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Sonic.Net
{
    /// <summary>Receives the exception that a work item threw.</summary>
    public delegate void ThreadExceptionHandler(Exception ex);

    public class ThreadPool
    {
        private readonly Queue<AsynchronousCodeBlocks.AsyncDelegate> queue = new Queue<AsynchronousCodeBlocks.AsyncDelegate>();
        private readonly int minThreads;
        private readonly int maxThreads;
        private int threads;
        private int idle;

        /// <summary>Receives the exception that a work item threw.</summary>
        public ThreadExceptionHandler _tpThreadExceptionHandler;

        public ThreadPool(int minThreads, int maxThreads)
        {
            this.minThreads = Math.Max(0, minThreads);
            this.maxThreads = Math.Max(1, maxThreads);
        }

        public void QueueUserWorkItem(AsynchronousCodeBlocks.AsyncDelegate work)
        {
            lock (queue)
            {
                queue.Enqueue(work);
                if (idle < queue.Count && threads < maxThreads)
                {
                    threads++;
                    new Thread(Work) { IsBackground = true, Name = "Sonic.Net.ThreadPool" }.Start();
                }
                if (idle > 0)
                {
                    Monitor.Pulse(queue);
                }
            }
        }

        private void Work()
        {
            while (true)
            {
                AsynchronousCodeBlocks.AsyncDelegate work;
                lock (queue)
                {
                    while (queue.Count == 0)
                    {
                        idle++;
                        bool signalled = Monitor.Wait(queue, 30000);
                        idle--;
                        if (!signalled && queue.Count == 0 && threads > minThreads)
                        {
                            threads--;
                            return;
                        }
                    }
                    work = queue.Dequeue();
                }
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    ThreadExceptionHandler handler = _tpThreadExceptionHandler;
                    if (handler != null)
                    {
                        handler(ex);
                    }
                }
            }
        }
    }
}
