using System.Net.NetworkInformation;

namespace Internet
{
    public static class CheckConnection
    {
        /// <summary>
        /// True when the machine has a network connection up.
        /// </summary>
        public static bool IsConnectedToInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
