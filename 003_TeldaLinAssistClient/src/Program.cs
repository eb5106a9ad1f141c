using System;
using System.Windows.Forms;
using TeldaLin.Assist.Client.Utilities;
using TeldaLin.Assist.Core;
using Settings = TeldaLin.Assist.Client.Properties.Settings;

namespace TeldaLin.Assist.Client
{
    static class Program
    {
        /// <summary>
        /// GalbemexAssist.exe [mode] [common="path"]: the mode is a LoadingModes name (All when
        /// none is given); the other arguments are for the tasks.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            GlobalState.Instance.ProductTitle = Settings.Default.BrandApplication;
            GlobalState.Instance.LoadingMode = LoadingModes.All;
            foreach (string arg in args)
            {
                LoadingModes mode;
                if (Enum.TryParse(arg.TrimStart('/', '-'), true, out mode))
                {
                    GlobalState.Instance.LoadingMode = mode;
                    break;
                }
            }
            Logger.LogInfo("GalbemexAssist started in mode {0}.", GlobalState.Instance.LoadingMode);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
