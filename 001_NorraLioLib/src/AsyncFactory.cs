using System;
using System.Threading;

namespace NorraLio.Lib
{
    public static class AsyncFactory
    {

        /// <summary>
        /// Shared by every call, so two operations running at the same time can overwrite or clear
        /// each other's captured exception.
        /// </summary>
        private static Exception _ThreadException = null;

        public delegate void ActionDelegate();

        /// <summary>
        /// With waitForFinish false the call returns immediately and an exception from the action
        /// is stored but never rethrown.
        /// </summary>
        public static void PerformAsyncOperation(ActionDelegate action, bool showPleaseWait = true, bool waitForFinish = true)
        {
            _ThreadException = null;

            Thread thread = new Thread(()=>
            {
                DoAction(action);
            });
            thread.Start();
            if (waitForFinish)
            {
                try
                {
                    if (showPleaseWait)
                    {
                        // Shown before Join so the dialog covers the whole wait; the finally hides
                        // it even if waiting throws.
                        WaitDialogManager.ShowWaitDialog();
                    }
                    thread.Join();
                }
                finally
                {
                    if (showPleaseWait)
                    {
                        WaitDialogManager.HideWaitDialog();
                    }
                }
                if (_ThreadException != null)
                {
                    // Rethrowing here replaces the exception's original stack trace with this one.
                    throw _ThreadException;
                }
            }
        }
        private static void DoAction(ActionDelegate action)
        {
            try
            {
                action.Invoke();
            }
            catch (ThreadAbortException)
            {
                // Abort is left to propagate so the thread can end; every other exception is
                // captured for the waiting caller.
                throw;
            }
            catch (Exception exception)
            {
                _ThreadException = exception;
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
