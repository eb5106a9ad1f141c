namespace TeldaLin.Assist.Core
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }
}
