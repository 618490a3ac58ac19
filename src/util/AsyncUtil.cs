using System;
using System.Threading;

namespace TelsaLix.util
{
    /// <summary>
    /// Runs ThreadFunc on a background thread. Post hands a result to the callback on the thread
    /// that called Start (the UI thread), or on the worker when Start had no UI thread to return to.
    /// </summary>
    public abstract class AsyncUtil
    {
        public interface IAsyncCallback
        {
            void OnAsyncCallback(object info, bool mainThread);
        }

        private IAsyncCallback mCallback;
        private SynchronizationContext mMainContext;

        public abstract void ThreadFunc();

        public void Start(IAsyncCallback callback)
        {
            mCallback = callback;
            mMainContext = SynchronizationContext.Current;
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Run()
        {
            try
            {
                ThreadFunc();
            }
            catch (Exception e)
            {
                ALog.WriteLog2File(e);
            }
        }

        protected void Post(object info)
        {
            IAsyncCallback callback = mCallback;
            if (callback == null)
            {
                return;
            }
            if (mMainContext != null)
            {
                mMainContext.Post(state => callback.OnAsyncCallback(info, true), null);
            }
            else
            {
                callback.OnAsyncCallback(info, false);
            }
        }
    }
}
