using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TeldaLin.Assist.Core;

namespace TeldaLin.Assist.Client.Utilities
{
    public enum TaskType
    {
        Unknown,
        Install,
        Repair,
        Modify,
        Uninstall,
        Upgrade,
        PreInstall,
        PreUninstall,
        Support,
        SysPreControl,
        SetFactoryDefault,
        RepairDatabase,
        RestoreDatabasePwd,
        SQLBackupDelete,
        Summary,
        Progress,
        Choose,
        ConfigurationXSQl,
        AppReinstallXSQL,
        ReinstallLocalServerAppXSQL,
        AppBackgroundReinstallXSQL
    }

    /// <summary>
    /// The six states a progress row shows, ordered from best to worst after Completed.
    /// </summary>
    public enum StatusTypes
    {
        Pending,
        Running,
        Completed,
        Skipped,
        Warning,
        Failed
    }

    public static class Status
    {
        /// <summary>
        /// Combines the status so far with a new one: a warning or failure is kept against anything
        /// milder that follows.
        /// </summary>
        public static StatusTypes UpdateStatus(StatusTypes current, StatusTypes update)
        {
            return update > current ? update : current;
        }
    }

    /// <summary>
    /// The program's start modes, given on its command line.
    /// </summary>
    public enum LoadingModes
    {
        All,
        Configuration,
        Modify,
        Progress,
        Repair,
        Uninstall,
        Support,
        Summary,
        Choose,
        PreInstall,
        PreUninstall,
        SysPreControl,
        SetFactoryDefault,
        RepairDatabase,
        RestoreDatabasePwd,
        SQLBackupDelete
    }

    public enum InstalledType
    {
        Standard,
        Server,
        Client,
        Network,
        Multi
    }

    public interface ITask
    {
        string Name { get; }
        TaskType TaskType { get; }
        string ProductName { get; }
        string ProductVersion { get; }
        Guid ProductId { get; }
        Guid ProductVariantId { get; }
        uint ProductCountryId { get; }
        string UpgradeFrom { get; }
        void Perform(Logger logger, GlobalState globalState);
    }

    public abstract class BaseTask : ITask
    {
        /// <summary>
        /// Set by the program to its progress page; receives every step's status.
        /// </summary>
        public static Action<string, StatusTypes> StatusHandler;

        public abstract string Name { get; }
        public virtual TaskType TaskType { get { return TaskType.Unknown; } }
        public abstract string ProductName { get; }
        public abstract string ProductVersion { get; }
        public abstract Guid ProductId { get; }
        public abstract Guid ProductVariantId { get; }
        public abstract uint ProductCountryId { get; }
        public abstract string UpgradeFrom { get; }
        public virtual void Perform(Logger logger, GlobalState globalState)
        {
        }

        public void SetStatus(string step, StatusTypes status)
        {
            Logger.LogDebug("Status {0}: {1}", step, status);
            if (StatusHandler != null)
                StatusHandler(step, status);
        }
    }

    public class Results
    {
        public List<IDiscoveredIssue> Issues = new List<IDiscoveredIssue>();
        public List<UserControl> SummaryControls = new List<UserControl>();
        public bool ShowFinishLabel = true;
    }

    /// <summary>
    /// State shared by the program and the add-on tasks during one run.
    /// </summary>
    public sealed class GlobalState
    {
        private static readonly GlobalState instance = new GlobalState();
        public static GlobalState Instance { get { return instance; } }

        public LoadingModes LoadingMode;
        public TaskType SelectedTaskType;
        public string ProductTitle = "Galbemex Administration";
        public Results Results = new Results();
        public TeldaLin.Assist.Core.SupportFile.SupportFile SupportFile;
        public bool RequestReboot;
    }

    /// <summary>
    /// Keeps a step on screen for at least a given time: Wait sleeps until that many milliseconds
    /// have passed since Start.
    /// </summary>
    public class Waiter
    {
        private DateTime started = DateTime.Now;

        public void Start()
        {
            started = DateTime.Now;
        }

        public void Wait(int milliseconds)
        {
            var left = started.AddMilliseconds(milliseconds) - DateTime.Now;
            if (left > TimeSpan.Zero)
                System.Threading.Thread.Sleep(left);
        }
    }

    public static class HtmlUtility
    {
        public static string MakeStrong(string text)
        {
            return "<strong>" + System.Net.WebUtility.HtmlEncode(text) + "</strong>";
        }
    }
}
