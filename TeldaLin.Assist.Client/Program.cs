/*
 * Entry point. Takes the loading mode from the first argument that names one, runs MainForm and,
 * when it closes, saves the run's log in the temp folder under the product's title.
 */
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
                string word = arg.TrimStart('/', '-');
                if (Array.Exists(Enum.GetNames(typeof(LoadingModes)), name => name.Equals(word, StringComparison.OrdinalIgnoreCase)))
                {
                    GlobalState.Instance.LoadingMode = (LoadingModes)Enum.Parse(typeof(LoadingModes), word, true);
                    break;
                }
            }
            Logger.LogInfo("GalbemexAssist started in mode {0}.", GlobalState.Instance.LoadingMode);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
            Logger.Instance.Save(System.IO.Path.GetTempPath(), "GalbemexAssist " + GlobalState.Instance.ProductTitle, true);
        }
    }
}
