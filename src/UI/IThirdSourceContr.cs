using TelsaLix.CustomView;

namespace TelsaLix.UI
{
    /// <summary>
    /// One source of the 探索 tab. StartCheckAsync checks it off the UI thread and reports to the
    /// row on the UI thread.
    /// </summary>
    interface IThirdSourceContr
    {
        void StartCheckAsync(ThirdSourceLineControll line);
    }
}
