/*
 * Typed access to the program's texts in Texts.resx.
 */
namespace TeldaLin.Assist.Client
{
    /// <summary>
    /// The program's texts, read from Texts.resx.
    /// </summary>
    internal static class Texts
    {
        private static readonly global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager("TeldaLin.Assist.Client.Texts", typeof(Texts).Assembly);

        internal static string BootMessage { get { return resourceManager.GetString("BootMessage"); } }
        internal static string ButtonBack { get { return resourceManager.GetString("ButtonBack"); } }
        internal static string ButtonFinish { get { return resourceManager.GetString("ButtonFinish"); } }
        internal static string ButtonSave { get { return resourceManager.GetString("ButtonSave"); } }
        internal static string ClickFinishToExit { get { return resourceManager.GetString("ClickFinishToExit"); } }
        internal static string ClickSaveToExit { get { return resourceManager.GetString("ClickSaveToExit"); } }
        internal static string DetailsLink { get { return resourceManager.GetString("DetailsLink"); } }
        internal static string FailedToSaveReport { get { return resourceManager.GetString("FailedToSaveReport"); } }
        internal static string ProblemSolutionTitle { get { return resourceManager.GetString("ProblemSolutionTitle"); } }
        internal static string ProgressCompleted { get { return resourceManager.GetString("ProgressCompleted"); } }
        internal static string ProgressFailed { get { return resourceManager.GetString("ProgressFailed"); } }
        internal static string ProgressRunning { get { return resourceManager.GetString("ProgressRunning"); } }
        internal static string ProgressSkipped { get { return resourceManager.GetString("ProgressSkipped"); } }
        internal static string ProgressStatus { get { return resourceManager.GetString("ProgressStatus"); } }
        internal static string ProgressWaiting { get { return resourceManager.GetString("ProgressWaiting"); } }
        internal static string ProgressWarning { get { return resourceManager.GetString("ProgressWarning"); } }
        internal static string ReportAntiSpyware { get { return resourceManager.GetString("ReportAntiSpyware"); } }
        internal static string ReportAntivirus { get { return resourceManager.GetString("ReportAntivirus"); } }
        internal static string ReportCPU { get { return resourceManager.GetString("ReportCPU"); } }
        internal static string ReportComputerName { get { return resourceManager.GetString("ReportComputerName"); } }
        internal static string ReportDateTime { get { return resourceManager.GetString("ReportDateTime"); } }
        internal static string ReportDiskAvailableSpace { get { return resourceManager.GetString("ReportDiskAvailableSpace"); } }
        internal static string ReportDiskSpace { get { return resourceManager.GetString("ReportDiskSpace"); } }
        internal static string ReportFirewall { get { return resourceManager.GetString("ReportFirewall"); } }
        internal static string ReportOperatingSystem { get { return resourceManager.GetString("ReportOperatingSystem"); } }
        internal static string ReportProduct { get { return resourceManager.GetString("ReportProduct"); } }
        internal static string ReportSecurityApps { get { return resourceManager.GetString("ReportSecurityApps"); } }
        internal static string ReportTask { get { return resourceManager.GetString("ReportTask"); } }
        internal static string ReportUser { get { return resourceManager.GetString("ReportUser"); } }
        internal static string SeverityErrorSingular { get { return resourceManager.GetString("SeverityErrorSingular"); } }
        internal static string SeverityInformationSingular { get { return resourceManager.GetString("SeverityInformationSingular"); } }
        internal static string SeverityRepairedSingular { get { return resourceManager.GetString("SeverityRepairedSingular"); } }
        internal static string SeverityWarningSingular { get { return resourceManager.GetString("SeverityWarningSingular"); } }
        internal static string TaskChooseDescription { get { return resourceManager.GetString("TaskChooseDescription"); } }
        internal static string TaskChooseTitle { get { return resourceManager.GetString("TaskChooseTitle"); } }
        internal static string TechnicalDetailsLink { get { return resourceManager.GetString("TechnicalDetailsLink"); } }
        internal static string TitleConfigurationFailed { get { return resourceManager.GetString("TitleConfigurationFailed"); } }
        internal static string TitleConfigurationProgress { get { return resourceManager.GetString("TitleConfigurationProgress"); } }
        internal static string TitleConfigurationSuccess { get { return resourceManager.GetString("TitleConfigurationSuccess"); } }
        internal static string TitleModifyFailed { get { return resourceManager.GetString("TitleModifyFailed"); } }
        internal static string TitleModifyProgress { get { return resourceManager.GetString("TitleModifyProgress"); } }
        internal static string TitleModifySuccess { get { return resourceManager.GetString("TitleModifySuccess"); } }
        internal static string TitleRepairDatabaseProgress { get { return resourceManager.GetString("TitleRepairDatabaseProgress"); } }
        internal static string TitleRepairFailed { get { return resourceManager.GetString("TitleRepairFailed"); } }
        internal static string TitleRepairProgress { get { return resourceManager.GetString("TitleRepairProgress"); } }
        internal static string TitleRepairSuccess { get { return resourceManager.GetString("TitleRepairSuccess"); } }
        internal static string TitleRestoreDatabasePwd { get { return resourceManager.GetString("TitleRestoreDatabasePwd"); } }
        internal static string TitleSetFactoryDefaults { get { return resourceManager.GetString("TitleSetFactoryDefaults"); } }
        internal static string TitleSqlBackupDelete { get { return resourceManager.GetString("TitleSqlBackupDelete"); } }
        internal static string TitleSupportFailed { get { return resourceManager.GetString("TitleSupportFailed"); } }
        internal static string TitleSupportProgress { get { return resourceManager.GetString("TitleSupportProgress"); } }
        internal static string TitleSupportSuccess { get { return resourceManager.GetString("TitleSupportSuccess"); } }
        internal static string TitleUninstallFailed { get { return resourceManager.GetString("TitleUninstallFailed"); } }
        internal static string TitleUninstallProgress { get { return resourceManager.GetString("TitleUninstallProgress"); } }
        internal static string TitleUninstallSuccess { get { return resourceManager.GetString("TitleUninstallSuccess"); } }
        internal static string TitleUnknownFailed { get { return resourceManager.GetString("TitleUnknownFailed"); } }
        internal static string TitleUnknownSuccess { get { return resourceManager.GetString("TitleUnknownSuccess"); } }
    }
}
