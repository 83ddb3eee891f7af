using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelreTro.Utils
{
    /// <summary>
    /// Producers push items; one consumer takes everything pushed so far as a batch. After
    /// ReadyAndFlush the consumer gets what is left and then an empty batch, which ends its loop.
    /// </summary>
    public class MultipleBuffer<T>
    {
        private readonly int capacity;

        private Queue<T> items;

        private bool flushed;

        private TaskCompletionSource<bool> ready = NewSignal();

        public MultipleBuffer(int capacity)
        {
            this.capacity = capacity;
            items = new Queue<T>(capacity);
        }

        private static TaskCompletionSource<bool> NewSignal()
        {
            return new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        public void Push(T item)
        {
            lock (this)
            {
                items.Enqueue(item);
                ready.TrySetResult(true);
            }
        }

        public void Push(IEnumerable<T> range)
        {
            lock (this)
            {
                foreach (T item in range)
                {
                    items.Enqueue(item);
                }
                ready.TrySetResult(true);
            }
        }

        public void ReadyAndFlush()
        {
            lock (this)
            {
                flushed = true;
                ready.TrySetResult(true);
            }
        }

        public async Task<Queue<T>> GetAsync()
        {
            Task signal;
            lock (this)
            {
                signal = ready.Task;
            }
            await signal;
            lock (this)
            {
                Queue<T> batch = items;
                items = new Queue<T>(capacity);
                if (!flushed)
                {
                    ready = NewSignal();
                }
                return batch;
            }
        }
    }
}
