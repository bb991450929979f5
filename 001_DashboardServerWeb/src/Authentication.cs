namespace DashboardServer.Web
{
    using DashboardServer.Web.Managers;

    public static class Authentication
    {
        /// <summary>
        /// The caller must be a logged-in dashboard user; GetCurrentUser throws a
        /// SecurityException when not.
        /// </summary>
        public static void CheckUserAuthentication()
        {
            UserManager.Instance.GetCurrentUser();
        }
    }
}
