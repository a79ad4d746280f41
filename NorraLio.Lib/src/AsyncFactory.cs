/*
 * Runs a delegate on a new thread and, when asked, blocks the caller until it ends while a wait
 * dialog is shown. DoAction turns a failure of the delegate into a return value. The thread lambda
 * stores that value in a local captured per call, and after Join the caller rethrows it.
 */
using System;
using System.Threading;

namespace NorraLio.Lib
{
    public static class AsyncFactory
    {

        public delegate void ActionDelegate();

        /// <summary>
        /// With waitForFinish false the call returns immediately and an exception from the action
        /// is caught but never rethrown. Each call keeps its own exception.
        /// </summary>
        public static void PerformAsyncOperation(ActionDelegate action, bool showPleaseWait = true, bool waitForFinish = true)
        {
            Exception threadException = null;

            Thread thread = new Thread(()=>
            {
                threadException = DoAction(action);
            });
            thread.Start();
            if (waitForFinish)
            {
                try
                {
                    if (showPleaseWait)
                    {
                        WaitDialogManager.ShowWaitDialog();
                    }
                    // The finally hides the dialog even when ShowWaitDialog or Join throws, so
                    // they cannot leave it open.
                    thread.Join();
                }
                finally
                {
                    if (showPleaseWait)
                    {
                        WaitDialogManager.HideWaitDialog();
                    }
                }
                // Read only after Join, so the worker has finished writing it; null means the
                // action completed.
                if (threadException != null)
                {
                    throw threadException;
                }
            }
        }
        private static Exception DoAction(ActionDelegate action)
        {
            try
            {
                action.Invoke();
                return null;
            }
            catch (ThreadAbortException)
            {
                // An abort is rethrown rather than returned, so it does not reach the caller as an
                // ordinary failure.
                throw;
            }
            catch (Exception exception)
            {
                return exception;
            }
        }
        private static void WaitForThreadStopped(Thread thread)
        {
            // waiting until thread is stopped
            while(thread.ThreadState != ThreadState.Stopped)
            {
                Thread.Sleep(200);
            }
        }
    }
}
