/*
 * Extends the non-generic Queue so a consumer blocks until an item arrives, with every operation
 * guarded by the base SyncRoot monitor. Enqueue pulses one waiter, and Dequeue waits while the
 * queue is open and empty. Close clears the items and wakes all waiters so they throw rather than
 * keep waiting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Plat.Logging
{

    public class BlockingQueue : Queue
    {
        /// <summary>
        /// Once false, Dequeue throws instead of returning items until Open sets it again.
        /// </summary>
        bool open;

        public BlockingQueue()
        {
            this.open = true;
        }

        public override void Enqueue(object obj)
        {
            lock (base.SyncRoot)
            {
                base.Enqueue(obj);
                Monitor.Pulse(base.SyncRoot);
            }
           
        }

        public override void Clear()
        {
            lock (base.SyncRoot)
            {
                base.Clear();
            }
        }
       
        public override object Dequeue()
        {
            return Dequeue(Timeout.Infinite);
        }
        public object Dequeue(TimeSpan timeout)
        {
            // The cast truncates a fractional span, e.g. 1.9 ms becomes 1.
            return Dequeue((int)timeout.TotalMilliseconds);
        }
        public object Dequeue(int timeout)
        {
            lock (base.SyncRoot)
            {
                // This is a loop because a woken waiter can still find the queue empty or closed,
                // and each wait gets the full timeout again.
                while (open && this.Count == 0)
                {
                    if (!Monitor.Wait(base.SyncRoot, timeout))
                        throw new InvalidOperationException("向队列发出的请求已经超时！");
                }

                if (open) return base.Dequeue();
                else throw new InvalidOperationException("队列已经处于关闭状态！");
            }
        }

        ~BlockingQueue()
        {
            this.Close();
        }

        public void Open()
        {
            lock (base.SyncRoot)
            {
                this.open = true;
            }
        }
        public void Close()
        {
            lock (base.SyncRoot)
            {
                this.open = false;
                base.Clear();
                Monitor.PulseAll(base.SyncRoot);
            }
        }
        public bool Closed
        {
            get { return !this.open; }
        }

    }

}
