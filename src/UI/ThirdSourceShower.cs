/*
 * Builds the content of the main form's third tab the first time that tab is selected: three
 * checker objects, each paired with a 500 by 28 row control. Reload then asks each checker to
 * recheck its row, at most once every 30 seconds.
 */
using System;
using System.Windows.Forms;
using TelsaLix.util;
using TelsaLix.Model;
using TelsaLix.CustomView;

namespace TelsaLix.UI
{
    class ThirdSourceShower : IShower
    {
        /// <summary>
        /// Set once the rows exist, so later selections of the tab do not build them again.
        /// </summary>
        private bool mInit = false;
        private readonly MainForm mMainForm;

        private IThirdSourceContr MeettingStoneFunc;
        private IThirdSourceContr ElvFunc;
        private IThirdSourceContr TukuiFunc;

        private ThirdSourceLineControll MeetingStoneLine;
        private ThirdSourceLineControll ElvUILine;
        private ThirdSourceLineControll TukiUILine;

        /// <summary>
        /// Unix time in seconds when checks last started; building the tab also sets it.
        /// </summary>
        private long ReloadLastTime = 0;

        public ThirdSourceShower(MainForm form)
        {
            mMainForm = form;
        }

        public void OnAppClosed()
        {
        }

        public void OnAppStarted(int startTabIndex)
        {
        }

        public void onMax()
        {

        }

        public void onMin()
        {
        }

        /// <summary>
        /// Runs the three checks only when more than 30 seconds have passed since the last start.
        /// With the tab built at second 1000, a Reload at 1020 does nothing and one at 1031 runs.
        /// It depends on OnTabSelected having created the checkers.
        /// </summary>
        public void Reload()
        {
            long now = Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
            if (now - ReloadLastTime > 30)
            {
                ReloadLastTime = Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
                MeettingStoneFunc.StartCheckAsync(MeetingStoneLine);
                ElvFunc.StartCheckAsync(ElvUILine);
                TukuiFunc.StartCheckAsync(TukiUILine);
            }
        }

        public void OnTabSelected(int intoTab)
        {
            // Only the first selection of the third tab builds anything; another tab index or a
            // repeat selection does nothing.
            if (intoTab == MainForm.TAB_INDEX_THIRD && !mInit)
            {
                ReloadLastTime = Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
                mInit = true;
                MeettingStoneFunc = new ThirdSource.MeetingStoneFuncImp(mMainForm);
                ElvFunc = new ThirdSource.ElvUIFuncImp();
                TukuiFunc = new ThirdSource.TukuiUIFuncImp();

                // Rows sit at y 25, 53 and 81, each 28 pixels below the one before, which matches
                // their 28-pixel height.
                MeetingStoneLine = new ThirdSourceLineControll(MeettingStoneFunc,"集合石");
                MeetingStoneLine.Location = new System.Drawing.Point(7, 25);
                MeetingStoneLine.Size = new System.Drawing.Size(500, 28);

                ElvUILine = new ThirdSourceLineControll(ElvFunc, "ElvUI");
                ElvUILine.Location = new System.Drawing.Point(7, 53);
                ElvUILine.Size = new System.Drawing.Size(500, 28);

                TukiUILine = new ThirdSourceLineControll(TukuiFunc, "Tukui");
                TukiUILine.Location = new System.Drawing.Point(7, 81);
                TukiUILine.Size = new System.Drawing.Size(500, 28);

                mMainForm.GetThirdTab().Controls.Add(MeetingStoneLine);
                mMainForm.GetThirdTab().Controls.Add(ElvUILine);
                mMainForm.GetThirdTab().Controls.Add(TukiUILine);
            }
        }
    }
}
