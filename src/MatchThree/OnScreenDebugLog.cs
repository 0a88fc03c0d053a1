namespace MatchThree
{
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;
    using uFrame.Kernel;

    /// <summary>
    /// Writes log lines to the console and to TxtLog, both those passed to AddLog and every
    /// ScreenDebugLog event.
    /// </summary>
    public class OnScreenDebugLog : uFrameComponent
    {
        public static OnScreenDebugLog Instance;
        public Text TxtLog;

        private void Awake()
        {
            Instance = this;
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            this.OnEvent<ScreenDebugLog>().Subscribe(data => AddLog(data.Message));
        }

        public static void AddLog(string message)
        {
            Debug.Log(message);
            if (Instance != null && Instance.TxtLog != null)
            {
                Instance.TxtLog.text += message + "\n";
            }
        }
    }
}
