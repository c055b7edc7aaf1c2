/*
 * Tests how BlockingQueue hands items between threads, its timeout, and how Close releases a
 * blocked reader until Open is called. Parallel test runs are turned off for the whole assembly,
 * so tests that share trace listeners and the current principal run one at a time.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Plat.Logging;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plat.Tests
{
    public class BlockingQueueTests
    {
        [Fact]
        public void DequeueWaitsForWhatAnotherThreadEnqueues()
        {
            BlockingQueue queue = new BlockingQueue();
            Task<object> taken = Task.Run(() => queue.Dequeue());
            // The pause gives Dequeue time to block, so the assertion shows that it does not
            // return while the queue is empty.
            Thread.Sleep(100);
            Assert.False(taken.IsCompleted);

            queue.Enqueue("item");

            Assert.True(taken.Wait(5000));
            Assert.Equal("item", taken.Result);
        }

        [Fact]
        public void TimeoutAndCloseThrowUntilOpenIsCalled()
        {
            BlockingQueue queue = new BlockingQueue();
            Assert.Throws<InvalidOperationException>(() => queue.Dequeue(TimeSpan.FromMilliseconds(50)));

            Task<object> blocked = Task.Run(() => queue.Dequeue());
            Thread.Sleep(100);
            queue.Close();
            Assert.True(queue.Closed);
            // Close makes the blocked Dequeue throw InvalidOperationException, which Task.Wait
            // wraps in an AggregateException.
            AggregateException released = Assert.Throws<AggregateException>(() => blocked.Wait(5000));
            Assert.IsType<InvalidOperationException>(released.InnerException);

            queue.Open();
            queue.Enqueue("again");
            Assert.Equal("again", queue.Dequeue(1000));
        }
    }
}
