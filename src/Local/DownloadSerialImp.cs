/*
 * Runs downloads one at a time. DownloadZip either hands a job to the thread pool or queues it,
 * and AfterDownloadCompleted must be called when each download ends so it can free the slot and
 * start the oldest queued job. The run counter and the queue are changed only under a lock on the
 * instance. Unzip and move steps go straight to the pool without this limit.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using TelsaLix.Model;
using TelsaLix.util;

namespace TelsaLix.Local
{
    public class DownloadSerialImp : DownloadZipStepBase
    {
        readonly Queue<SerialImpFunc> mPendingFuncs = new Queue<SerialImpFunc>();
        SimpleThreadPoolUtil mPoolUtil;

        public DownloadSerialImp()
        {
            mPoolUtil = new SimpleThreadPoolUtil();
        }

        int mRunFuncsNum = 0;
        /// <summary>
        /// With a limit of one, at most one download job is submitted at a time and the rest wait
        /// in first-in, first-out order.
        /// </summary>
        const int MAX_RUNS = 1;
        Control mControl;

        public override void DownloadZip(Control control, object obj, IDownloadStatusCallback callback)
        {
            lock(this){
            mControl = control;
            SerialImpFunc func = new SerialImpFunc(obj, callback);
            // Progress -1 is reported for every request before it is started or queued.
            callback.OnDownloadProgress(obj, -1);
            if (mRunFuncsNum < MAX_RUNS && mPendingFuncs.Count == 0)
            {
                // 没有超出阙值，并且之前都是没有需要运行的
                mPoolUtil.AddOneWorkToThreadPool(func, "");
                Interlocked.Increment(ref mRunFuncsNum);
            }
            else if (mRunFuncsNum < MAX_RUNS && mPendingFuncs.Count > 0)
            {
                // 没有超出阙值，但是之前有需要运行任务
                // 加入队列
                mPendingFuncs.Enqueue(func);
                // 取出一个任务
                SerialImpFunc pendingFunc = mPendingFuncs.Dequeue();

                // 加入任务
                mPoolUtil.AddOneWorkToThreadPool(pendingFunc, "");
                Interlocked.Increment(ref mRunFuncsNum);

            }
            else
            {
                 // 超出阙值
                 // 加入队列
                 mPendingFuncs.Enqueue(func);
                
            }
            }
        }
        void StartNextPendingFunc()
        {
          
        }

        public override void AfterDownloadCompleted(object obj, string zipPath)
        {
          
            lock (this)
            {
                Interlocked.Decrement(ref mRunFuncsNum);
            }
            lock (this)
            {
            if (mPendingFuncs.Count > 0 && mRunFuncsNum < MAX_RUNS)
            {
                // 没有超出阙值，但是之前有需要运行任务
                // 取出一个任务
                SerialImpFunc pendingFunc = mPendingFuncs.Dequeue();

                // 加入任务
                mPoolUtil.AddOneWorkToThreadPool(pendingFunc, "");
                Interlocked.Increment(ref mRunFuncsNum);
            }
            }
        }

        public override void UnzipAndInsertInfoToWowTemp(Control control
            , object obj, string zipFile, IUnZipStatusCallback callback)
        {
            mPoolUtil.AddOneWorkToThreadPool(new UnzipAndInsertFunc(control, obj, zipFile, callback), obj);
            
        }

        public override void MoveDirs2Wow(object obj, string[] fullDirs, IAllComletedCallback callback)
        {
            // Uses the control stored by the latest DownloadZip call rather than one passed in.
            mPoolUtil.AddOneWorkToThreadPool(new MoveToWowFunc(mControl, obj, fullDirs, callback), fullDirs);
        }
    }
}
