/*
 * Lets ASP.NET membership check a login against the dashboard users by passing the name and
 * password to UserManager.ValidateUser. Its settings properties report fixed values: reset and
 * retrieval off, no question or unique email required, and zero for the length, attempt and window
 * limits. Every management member throws NotSupportedException rather than acting.
 */
namespace DashboardServer.Web.Managers
{
    using System;
    using System.Web.Security;

    /// <summary>
    /// The membership provider that ASP.NET's authentication service logs users in through: it
    /// checks the stored dashboard users. Users are managed through DashboardClientService, so the
    /// other membership operations are not supported.
    /// </summary>
    public class DashboardMembershipProvider : MembershipProvider
    {
        /// <summary>
        /// Returns UserManager's answer as it is; the provider adds no attempt counting or lockout
        /// of its own.
        /// </summary>
        public override bool ValidateUser(string username, string password)
        {
            return UserManager.ValidateUser(username, password);
        }

        /// <summary>
        /// The only settable member; the other members never read it.
        /// </summary>
        public override string ApplicationName { get; set; }
        public override bool EnablePasswordReset { get { return false; } }
        public override bool EnablePasswordRetrieval { get { return false; } }
        /// <summary>
        /// Reported as zero, and ValidateUser keeps no count of failed attempts to compare against
        /// it.
        /// </summary>
        public override int MaxInvalidPasswordAttempts { get { return 0; } }
        public override int MinRequiredNonAlphanumericCharacters { get { return 0; } }
        public override int MinRequiredPasswordLength { get { return 0; } }
        public override int PasswordAttemptWindow { get { return 0; } }
        /// <summary>
        /// Only reported; no password is read back through this provider, since GetPassword throws.
        /// </summary>
        public override MembershipPasswordFormat PasswordFormat { get { return MembershipPasswordFormat.Clear; } }
        public override string PasswordStrengthRegularExpression { get { return null; } }
        public override bool RequiresQuestionAndAnswer { get { return false; } }
        public override bool RequiresUniqueEmail { get { return false; } }

        /// <summary>
        /// Calling any member from here on throws NotSupportedException, so code that needs these
        /// operations must use the dashboard's own user handling.
        /// </summary>
        public override bool ChangePassword(string username, string oldPassword, string newPassword) { throw new NotSupportedException(); }
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status) { throw new NotSupportedException(); }
        public override bool DeleteUser(string username, bool deleteAllRelatedData) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(string username, bool userIsOnline) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        public override void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
    }
}
