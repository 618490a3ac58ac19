/*
 * Runs work on the .NET thread pool and hands results back to a WinForms control's thread.
 * ThreadProc calls DoInBackground on a pool thread; when a control was given, Control.Invoke then
 * runs CompletedInMain on that control's thread and blocks until it returns.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;


using System.Windows.Forms;

namespace TelsaLix.util
{
    public abstract class ExtraThreadPoolFunc : SimpleThreadPoolFunc
    {
        private delegate void barDelegate(Object retObj);
        public abstract void ReportToMain(object tag);
        private Control mControl;
        /// <summary>
        /// Passes null to the base, so ThreadProc never calls CompletedInMain for this class.
        /// Subclasses report through Callback2mainInner, which invokes ReportToMain on this
        /// control's thread.
        /// </summary>
        public ExtraThreadPoolFunc(Control contr = null) : base(null)
        {
            mControl = contr;
        }
        protected void Callback2mainInner(object tag)
        {
            if (mControl != null)
            {
                mControl.Invoke(new barDelegate(ReportToMain), tag);
            }
        }
    }

    public abstract class SimpleThreadPoolFunc
    {
        private delegate void barDelegate(Object retObj);
        public abstract void CompletedInMain(Object tag);
        public abstract void DoInBackground(object tag);
        private Control mControl;
        public SimpleThreadPoolFunc(Control contr = null) {
            mControl = contr;
        }
        public void ThreadProc(Object tag)
        {
            DoInBackground(tag);
            if (mControl != null) {
                mControl.Invoke(new barDelegate(CompletedInMain), tag);
            }
        }
    }

    class SimpleThreadPoolUtil
    {
        private const int MAX_THREAD = 3;
        private readonly Object LOCK = new object();
        public SimpleThreadPoolUtil()
        {
        }

        public void AddOneWorkToThreadPool(SimpleThreadPoolFunc func, object tag)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(func.ThreadProc), tag);
        }
    }
}
