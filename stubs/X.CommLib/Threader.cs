// Stand-in for the maker's X.CommLib (not served by any registry): the parallel work runner
// that HtmlGather calls.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using X.CommLib.Logs;

namespace X.CommLib.Threader
{
    public class TaskWorkHelper : NormalLogginger
    {
        public event EventHandler<ProgressChangedEventArgs> OnProgressChanged;

        /// <summary>
        /// Runs work on every item with taskNumber parallel tasks and returns the results in item
        /// order. cancelCheck is asked before the tasks start, then cancelChecksPerSecond times a
        /// second; when it says so the token is cancelled and the wait throws the tasks' exceptions.
        /// </summary>
        public IEnumerable<TResult> RunTaskWorks<TItem, TResult>(Func<TItem, CancellationToken, TResult> work, IEnumerable<TItem> items,
            int taskNumber, int cancelChecksPerSecond, Func<bool> cancelCheck)
        {
            var itemArray = items.ToArray();
            var results = new TResult[itemArray.Length];
            var queue = new ConcurrentQueue<int>(Enumerable.Range(0, itemArray.Length));
            int done = 0;
            using (var cancellation = new CancellationTokenSource())
            {
                var token = cancellation.Token;
                Action worker = () =>
                {
                    int index;
                    while (queue.TryDequeue(out index))
                    {
                        token.ThrowIfCancellationRequested();
                        try
                        {
                            results[index] = work(itemArray[index], token);
                        }
                        catch (Exception ex) when (!(ex is OperationCanceledException))
                        {
                            PostLoggingMessage(string.Format("任务出错: {0}", itemArray[index]), ex);
                            throw;
                        }
                        var progress = OnProgressChanged;
                        if (progress != null)
                            progress(this, new ProgressChangedEventArgs(100 * Interlocked.Increment(ref done) / itemArray.Length, null));
                    }
                };
                if (cancelCheck != null && cancelCheck())
                    cancellation.Cancel();
                var tasks = Enumerable.Range(0, Math.Max(1, taskNumber))
                    .Select(i => Task.Factory.StartNew(worker, token, TaskCreationOptions.LongRunning, TaskScheduler.Default))
                    .ToArray();
                while (!Task.WaitAll(tasks, 1000 / cancelChecksPerSecond))
                {
                    if (cancelCheck != null && cancelCheck())
                        cancellation.Cancel();
                }
            }
            return results;
        }
    }
}
