namespace TeldaLin.Assist.Core
{
    public enum ComIdentityLaunchType
    {
        LaunchingUser,
        Interactive,
        ThisUser
    }
}
