namespace SyroVia.Data.Repositories
{
    internal static class Variables
    {
        /// <summary>
        /// Written as LastEditBy on rows the device creates itself.
        /// </summary>
        internal const string User_UserEmail_Key = "User.UserEmail";
    }
}
