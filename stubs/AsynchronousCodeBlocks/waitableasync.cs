// Stand-in for AsynchronousCodeBlocks (with Sonic.Net, a small outside thread-pool library
// that is not to be had). Only the members the exam client calls: a block of code handed to
// waitableasync runs on the pool threads of DefaultThreadPool.
namespace AsynchronousCodeBlocks
{
    /// <summary>A block of code run on a pool thread.</summary>
    public delegate void AsyncDelegate();

    /// <summary>Runs the block of code it is given on a thread of DefaultThreadPool.</summary>
    public class waitableasync
    {
        private static Sonic.Net.ThreadPool defaultThreadPool;

        public static Sonic.Net.ThreadPool DefaultThreadPool
        {
            get
            {
                lock (typeof(waitableasync))
                {
                    return defaultThreadPool ?? (defaultThreadPool = new Sonic.Net.ThreadPool(1, 20));
                }
            }
            set
            {
                lock (typeof(waitableasync))
                {
                    defaultThreadPool = value;
                }
            }
        }

        public waitableasync(AsyncDelegate block)
        {
            DefaultThreadPool.QueueUserWorkItem(block);
        }
    }
}
