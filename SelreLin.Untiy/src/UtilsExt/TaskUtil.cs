/*
 * Builds a Task that has not started, tied to a new CancellationTokenSource, and returns the
 * source; the caller must start the task and later cancel or dispose the source.
 */
using SelreLin.Untiy.LogExt;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SelreLin.Untiy.UtilsExt
{
    public static class TaskUtil
    {
        public static CancellationTokenSource CreateTrainTask(Action action, out Task task)
        {
            {
                CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
                Task taskTemp = new Task(action, cancellationTokenSource.Token);
                task = taskTemp;
                return cancellationTokenSource;
            }
        }
    }
}
