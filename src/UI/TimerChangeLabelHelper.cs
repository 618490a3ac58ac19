/*
 * Rotates a label through a list of phrases, starting at a random one and advancing on each timer
 * tick and on each click of the label. System.Timers.Timer raises Elapsed on a pool thread, so
 * ticks go through SetData, which moves the change onto the label's UI thread before Click
 * advances the index. Start and Stop only switch the timer; the text shown stays.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Timers;

namespace TelsaLix.UI
{
    class TimerChangeLabelHelper
    {
        /// <summary>
        /// 用来改变自身文字，在页面刷新时
        /// </summary>
        private readonly Label mLabel;

        private readonly List<string> mWordsList;

        /// <summary>
        /// 定时器,在页面刷新时，改变Local页提示语
        /// </summary>
        private System.Timers.Timer mTimer;

        /// <summary>
        /// 本地页面提示语的下标
        /// </summary>
        private int mTipsIndex;

        /// <summary>
        /// wordsList must hold at least one phrase, because one is shown right away; a deltaSecond
        /// of 6 gives a 6000 ms interval.
        /// </summary>
        public TimerChangeLabelHelper(Label label, List<string> wordsList, int deltaSecond)
        {
            mLabel = label;
            mWordsList = wordsList;

            mTimer = new System.Timers.Timer();
            mTimer.Interval = 1000 * deltaSecond;
            mTimer.Elapsed += (sender, e) =>
            {
                SetData();
            };
            mTipsIndex = new Random().Next(0, mWordsList.Count);

            mLabel.Text = mWordsList[mTipsIndex];
            mLabel.Click += OnLocalTipClicked;
        }

        public void Start()
        {
            mTimer.Start();
        }

        public void Stop()
        {
            mTimer.Stop();
        }

        private void OnLocalTipClicked(object sender, EventArgs e)
        {
            SetData();
        }

        public void Click()
        {
            // Wraps around: with four phrases, index 3 goes back to 0.
            if (mTipsIndex == mWordsList.Count - 1)
            {
                mTipsIndex = 0;
            }
            else
            {
                mTipsIndex++;
            }

            mLabel.Text = mWordsList[mTipsIndex];
        }

        private delegate void SetDataDelegate();
        private delegate void ShowMessageDelegate(string message);
        private void SetData()
        {
            if (mLabel.InvokeRequired)
            {
                mLabel.Invoke(new SetDataDelegate(SetData));
            }
            else
            {
                this.Click();
            }
        }
    }
}
