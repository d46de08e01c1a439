// Stand-in for NetHelper.NetHelperGlo (purchase/sales register library), used by TransferDanych.
namespace NetHelper
{
    /// <summary>Settings shared by the library's calls.</summary>
    public static class NetHelperGlo
    {
        /// <summary>Connection string of the client database the register calls work on.</summary>
        public static string connectionString;
    }
}
