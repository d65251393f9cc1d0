/*
 * A bounded blocking queue for passing items between threads: Enqueue waits while the queue is at
 * capacity, and Fetch waits while it is empty. Both lock the inner queue's SyncRoot and use
 * Monitor.Wait and PulseAll on it, with flags recording which side is waiting. Disposing sets a
 * flag and wakes every waiter; from then on both calls return at once, and Fetch returns
 * default(T).
 */
namespace SelmeRa.RGQDeviceController.Common.Types {
    using System;
    using System.Collections;

    public class ThreadSafeQueue<T> : IDisposable {
        private int capacity_ = -1;
        private volatile bool isEnqueueBlocked_ = false;
        /// <summary>
        /// Starts true, so the first Enqueue always pulses, even if no Fetch is waiting yet.
        /// </summary>
        private volatile bool isDequeueBlocked_ = true;
        private volatile bool isDisposed_ = false;
        private volatile bool isDisposeCalled_ = false;
        private Queue queue_;

        public ThreadSafeQueue(int capacity) {
            capacity_ = capacity;
            queue_ = new Queue(capacity);
        }

        private ThreadSafeQueue() {
        }

        ~ThreadSafeQueue() {
            Dispose(false);
        }

        public void Dispose() {
            if (!isDisposeCalled_) {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// isDisposed_ is set before PulseAll so that every woken Fetch or Enqueue sees it and
        /// returns. queue_ is null only when the private constructor was used.
        /// </summary>
        private void Dispose(bool explicitly) {
            isDisposed_ = true;
            if (queue_ != null) {
                lock (queue_.SyncRoot) {
                    System.Threading.Monitor.PulseAll(queue_.SyncRoot);
                }
            }
            isDisposeCalled_ = true;
        }

        public void Clear() {
            lock (queue_.SyncRoot) {
                queue_.Clear();
                if (isEnqueueBlocked_) {
                    System.Threading.Monitor.PulseAll(queue_.SyncRoot);
                }
            }
        }

        public T Fetch() {
            object result = null;
            lock (queue_.SyncRoot) {
                if (isDisposed_) {
                    return default(T);
                }
                // This is a loop, not an if, because PulseAll wakes every waiter and another
                // thread may take the item first; Wait releases the lock while blocked.
                while (queue_.Count == 0) {
                    isDequeueBlocked_ = true;
                    System.Threading.Monitor.Wait(queue_.SyncRoot);
                    if (isDisposed_) {
                        return default(T);
                    }
                }
                isDequeueBlocked_ = false;
                result = queue_.Dequeue();
                if (isEnqueueBlocked_) {
                    System.Threading.Monitor.PulseAll(queue_.SyncRoot);
                }
            }
            if (isDisposed_) {
                return default(T);
            }

            return (T)result;
        }

        public void Enqueue(T item) {
            lock (queue_.SyncRoot) {
                if (isDisposed_) {
                    return;
                }
                // With capacity 0, every Enqueue waits here until disposal.
                while (queue_.Count >= capacity_) {
                    isEnqueueBlocked_ = true;
                    System.Threading.Monitor.Wait(queue_.SyncRoot);
                    if (isDisposed_) {
                        return;
                    }
                }
                isEnqueueBlocked_ = false;
                queue_.Enqueue(item);
                if (isDequeueBlocked_) {
                    System.Threading.Monitor.PulseAll(queue_.SyncRoot);
                }
            }
        }
    }
}
