/*
 * Holds the identity a COM server runs under: the launch type plus, for a named account, a user
 * name and password. Password starts as an empty string, while user name starts null.
 */
namespace TeldaLin.Assist.Core
{
    public class ComIdentity
    {
        private ComIdentityLaunchType launchType;
        public ComIdentityLaunchType LaunchType
        {
            get { return launchType; }
            set { launchType = value; }
        }

        private string userName;
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        private string password = string.Empty;
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
    }
}
