using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Collections;
using System.Threading;


/// <summary>
/// Wraps a text session with the telephony server's management interface: every request line ends
/// in CR LF and a blank line ends a request.
/// </summary>
public class AsteriskManager
{
    public Socket AsteriskClientSocket;
    private String _LoginName;
    private String _LoginPassword;
    private IPAddress _AsteriskIPAddress;
    private int _AsteriskPortNo;

    #region DECLARE GLOBAL VARIABLE
    Random rndmNo = new Random();
    public string sReadData = "";
    /// <summary>
    /// Set by the reader thread (MDIForm's GetData), which takes every reply after the login, when
    /// a ping reply arrives.
    /// </summary>
    public volatile bool PingPong = false;
    #endregion DECLARE GLOBAL VARIABLE

    public IPAddress AsteriskIPAddress
    {
        get { return _AsteriskIPAddress; }
        set { _AsteriskIPAddress = value; }
    }

    public int AsteriskPortNo
    {
        get { return _AsteriskPortNo; }
        set { _AsteriskPortNo = value; }
    }

    private String _EOT = "\r\n";

    public string EOT
    {
        get { return _EOT; }
    }

    public String LoginName
    {
        get { return _LoginName; }
        set { _LoginName = value; }
    }

    public String LoginPassword
    {
        get { return _LoginPassword; }
        set { _LoginPassword = value; }
    }
    /// <summary>
    /// Replies are read in chunks of at most this size; a longer reply arrives over several Receive
    /// calls.
    /// </summary>
    byte[] buffer = new byte[1024];
    byte[] bulkBuffer = new byte[2048];
    /// <summary>
    /// Maps the address string given to ConnectToServer to the socket made for it, so a later call
    /// reuses a still-connected socket.
    /// </summary>
    Hashtable htSocket = new Hashtable();

    #region CONSTRUCTOR

    public AsteriskManager()
    {
    }

    /// <summary>
    /// Consturctor (IP address and port no)
    /// </summary>
    /// <param name="sIPAddress">
    /// IP Address
    /// </param>
    /// <param name="sPortNo">
    /// Port No
    /// </param>
    /// <param name="sResponse">
    /// Response (out)</param>
    public AsteriskManager(String sIPAddress, String sPortNo, out String sResponse)
    {
        IPAddress ip;
        // A host name that does not parse as an address is resolved through DNS first.
        if (IPAddress.TryParse(sIPAddress, out ip))
            AsteriskIPAddress = ip;
        else
            AsteriskIPAddress = IPAddress.Parse(GetIP(sIPAddress));
        AsteriskPortNo = Convert.ToInt32(sPortNo);
        ConnectToServer(out sResponse, sIPAddress);
    }

    /// <summary>
    /// Constructor (IP address, port no, login name and password)
    /// </summary>
    /// <param name="sIPAddress">
    /// IP Address
    /// </param>
    /// <param name="sPortNo">
    /// Port No
    /// </param>
    /// <param name="sLoginName">
    /// Login Name
    /// </param>
    /// <param name="sLoginPassword">
    /// Login Password
    /// </param>
    /// <param name="sResponse">
    /// Response (out)
    /// </param>
    public AsteriskManager(String sIPAddress, String sPortNo, String sLoginName, String sLoginPassword, out String sResponse)
    {
        IPAddress ip;
        if (IPAddress.TryParse(sIPAddress, out ip))
            AsteriskIPAddress = ip;
        else
            AsteriskIPAddress = IPAddress.Parse(GetIP(sIPAddress));
        AsteriskPortNo = Convert.ToInt32(sPortNo);
        LoginName = sLoginName;
        LoginPassword = sLoginPassword;
        // Login is only attempted when the connection succeeded; otherwise sResponse keeps the
        // connect error.
        if (ConnectToServer(out sResponse, sIPAddress))
            AuthenticateLogin(out sResponse);
    }
    private String GetIP(String strHostName)
    {
        IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(strHostName);

        IPAddress[] addr = ipEntry.AddressList;

        // Takes the first IPv4 entry of the DNS answer, as the socket is IPv4; none throws here.
        return Array.Find(addr, a => a.AddressFamily == AddressFamily.InterNetwork).ToString();

    }
    #endregion CONSTRUCTOR

    #region CONNECTIVITY
    /// <summary>
    /// Public Function: Check the Socket connection.
    /// </summary>
    /// <returns>
    /// True if the socket is connected
    /// </returns>
    public bool IsConnected()
    {
        if (AsteriskClientSocket == null)
            return false;
        else if (AsteriskClientSocket.Connected == false)
            return false;
        return true;
    }

    /// <summary>
    /// Public Function : Connect to a server with stored AsteriskIPAddress and AsteriskPortNo
    /// </summary>
    /// <param name="sResponse">
    /// sResponse returns and error message if exists [String (out)]
    /// </param>
    /// <returns>
    /// True if successfully connected [bool]
    /// </returns>
    public bool ConnectToServer(out String sResponse, String IPAddress)
    {
        try
        {
            // A socket that has dropped is disposed and forgotten, so the next block makes a fresh
            // one for this address.
            if (htSocket.Contains(IPAddress))
            {
                if (!((Socket)htSocket[IPAddress]).Connected)
                {
                    ((Socket)htSocket[IPAddress]).Dispose();
                    htSocket.Remove(IPAddress);
                }
            }

            if (!htSocket.Contains(IPAddress))
            {
                // Only a new socket gets the 10 second send and receive timeouts; a reused one
                // keeps whatever it had.
                AsteriskClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                htSocket.Add(IPAddress, AsteriskClientSocket);

                AsteriskClientSocket.ReceiveTimeout = 10000;
                AsteriskClientSocket.SendTimeout = 10000;
            }
            else
                AsteriskClientSocket = (Socket)htSocket[IPAddress];

            // A still-connected socket found in the table is reused as it is.
            if (!AsteriskClientSocket.Connected)
                AsteriskClientSocket.Connect(AsteriskIPAddress, AsteriskPortNo);
            sResponse = "Success";
            return true;
        }
        catch (Exception e)
        {
            sResponse = e.Message;
            return false;
        }
    }

    /// <summary>
    /// Public Function : Connect to a server with AsteriskIP Address and AsteriskPortNo
    /// </summary>
    /// <returns>
    /// True if successfully connected [bool]
    /// </returns>
    public bool ConnectToServer()
    {
        try
        {

            String status;
            // Keyed by the address as text, so this reuses the same table entry as the string
            // overloads only if the strings match.
            ConnectToServer(out status, _AsteriskIPAddress.ToString());
            if (status == "Success")
                return true;
            else
                return false;

        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Public Function : Connect to server using the given IP Address and PortNo
    /// </summary>
    /// <param name="sIPAddress">
    /// IP Address [String]
    /// </param>
    /// <param name="sPortNo">
    /// PortNo [String]
    /// </param>
    /// <param name="sResponse">
    /// Response [String (out)]
    /// </param>
    /// <returns>
    /// True if successfully connected to the server [bool]
    /// </returns>
    public bool ConnectToServer(String sIPAddress, String sPortNo, out String sResponse)
    {
        AsteriskIPAddress = IPAddress.Parse(sIPAddress);
        AsteriskPortNo = Convert.ToInt32(sPortNo);
        return ConnectToServer(out sResponse, sIPAddress);
    }

    #endregion CONNECTIVITY

    #region AUTHENTICATION

    /// <summary>
    /// Public Function : Login to Asterisk server
    /// </summary>
    /// <param name="sLoginName">
    /// Login Name [String]
    /// </param>
    /// <param name="sLoginPassword">
    /// Login Password [String]
    /// </param>
    /// <param name="sResponse">
    /// Response [String (out)]
    /// </param>
    /// <returns>
    /// True if Authentication gets Success [bool]
    /// </returns>
    public bool AuthenticateLogin(String sLoginName, String sLoginPassword, out String sResponse)
    {
        LoginName = sLoginName;
        LoginPassword = sLoginPassword;
        return AuthenticateLogin(out sResponse);
    }

    /// <summary>
    /// Public Function : Login to Asterisk server
    /// </summary>
    /// <param name="sResponse">
    /// Response [String (out)]
    /// </param>
    /// <returns>
    /// True : If successfully logged in [bool]
    /// </returns>
    public bool AuthenticateLogin(out String sResponse)
    {
        try
        {
            sResponse = "";
            SendData("Action: login");
            // Line breaks are replaced with spaces so a value cannot end the header or start a new
            // one.
            SendData("Username: " + StripLineBreaks(LoginName));
            SendData("Secret: " + StripLineBreaks(LoginPassword));
            // The empty line marks the end of the request.
            SendData("");
            int recByte = 0;
            do
            {
                recByte = AsteriskClientSocket.Receive(buffer);
                String sResp = Encoding.ASCII.GetString(buffer, 0, recByte);
                sResponse += sResp;
                // The whole reply so far is tested, so the phrase split across two reads is found;
                // otherwise the loop keeps reading until the peer closes or a receive times out.
                if (Regex.Match(sResponse, "Message: Authentication accepted", RegexOptions.IgnoreCase).Success)
                    return true;
            }
            while (recByte != 0);
        }
        catch (Exception e)
        {
            sResponse = e.Message;
        }
        return false;
    }

    /// <summary>
    /// Public Function : To check whether the user is authenticated
    /// </summary>
    /// <returns> 
    /// True : If the authentication exists
    /// </returns>
    public bool CheckAuthentication()
    {
        try
        {
            PingPong = false;
            SendData("Action: ping");
            SendData("");
            // The reader thread takes the reply and sets PingPong; wait for it as long as a
            // receive would.
            for (int i = 0; i < 100 && !PingPong; i++)
                Thread.Sleep(100);
            if (!PingPong)
                return false;
        }
        catch
        {
            return false;
        }
        return true;
    }
    #endregion AUTHENTICATION



    /// <summary>
    /// Public Function : To check the no.of GSM Port available in the connected dongle
    /// </summary>
    /// <returns>
    /// Returns no. of port.
    /// </returns>

    public int CheckNoOfPort()
    {
        try
        {
            SendData("Action: smscommand");
            SendData("command: gsm show spans");
            SendData("");
            int recByte = 0;
            // Each call counts only its own reply.
            sReadData = "";
            do
            {
                // Reading stops once a chunk of 44 bytes or more arrives or the peer closes.
                recByte = AsteriskClientSocket.Receive(bulkBuffer);
                sReadData += Encoding.ASCII.GetString(bulkBuffer, 0, recByte);
            } while (recByte > 0 && recByte < 44);

            // Returns -1 when nothing was read.
            if (sReadData.Length > 0)
                return Regex.Matches(sReadData, "GSM span").Count;
            else
                return -1;
        }
        catch
        {
            return -1;
        }
    }

    /// <summary>
    /// Public Function : To check the status of a spcific SIM in the dongle
    /// </summary>
    /// <param name="SIM_NO">
    /// Port from which the SMS to be send.
    /// </param>
    /// <returns>
    /// True: If seccess
    /// </returns>
    public bool CheckSIMStatus(int SIM_NO)
    {
        try
        {
            SendData("Action: smscommand");
            SendData("command: gsm show span " + SIM_NO);
            SendData("");

            // Returns true as soon as the request is sent; the reply is left unread on the socket.
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Public Function : To send SMS to a specific mobile number
    /// </summary>
    /// <param name="SMS">
    /// SMS message
    /// </param>
    /// <param name="MobileNo">
    /// Mobile Number
    /// </param>
    /// <param name="SIMNo">
    /// Default SIM number from which the SMS to be send.
    /// </param>
    /// <returns>
    /// False when the request could not be sent.
    /// </returns>
    public bool SendSMS(String SMS, String MobileNo, int SIMNo, String UniqueId)
    {
        try
        {
            SendData("Action: smscommand");
            // The text is wrapped in double quotes; a backslash or quote inside it is escaped with a
            // backslash, so it stays one argument.
            SendData("command: gsm send sms " + SIMNo + " " + StripLineBreaks(MobileNo) + " \"" + StripLineBreaks(SMS).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\" " + StripLineBreaks(UniqueId));
            SendData("");
        }
        catch
        {
            return false;
        }
        return true;
    }

    private static String StripLineBreaks(String sValue)
    {
        if (sValue == null)
            return sValue;
        // Null passes through unchanged; each CR or LF becomes one space, so "a\r\nb" becomes "a
        // b".
        return sValue.Replace("\r", " ").Replace("\n", " ");
    }

    #region FOR ASTERISK CONSOLE ACTION
    /// <summary>
    /// Public Function : To run asterisk commands
    /// </summary>
    public bool RunOnAsterisk(String sActionId, String sCommand, out String sResponse)
    {
        // Without an id a random one from 0 to 99999998 is used to match the reply to this
        // request.
        sActionId = String.IsNullOrEmpty(sActionId) ? rndmNo.Next(0, 99999999).ToString() : sActionId;

        sCommand = "ActionID: " + sActionId + EOT +
                    sCommand + EOT;
        //Generate ActionId if not there

        sResponse = "";
        String sReceiveData = "";
        if (AsteriskClientSocket.Connected)
        {
            try
            {
                SendData(sCommand);
                int recByte = AsteriskClientSocket.Receive(buffer);
                sReceiveData += Encoding.ASCII.GetString(buffer, 0, recByte);

                // Keeps reading until the reply holds the blank line that ends it or the peer closes.
                while (!sReceiveData.Contains(EOT + EOT) && recByte > 0)
                {
                    recByte = AsteriskClientSocket.Receive(buffer);
                    sReceiveData += Encoding.ASCII.GetString(buffer, 0, recByte);
                }

                sResponse = sReceiveData;

                // The id is escaped, so it matches as plain text.
                if (Regex.Match(sResponse, "ActionID: " + Regex.Escape(sActionId), RegexOptions.IgnoreCase).Success)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                sResponse = e.Message;
            }
        }
        return false;
    }
    #endregion FOR ASTERISK CONSOLE ACTION

    #region SEND / RECEIVE DATA
    public void SendData(String sData)
    {
        byte[] byteData = Encoding.ASCII.GetBytes(sData + EOT);
        // When not connected the data is silently dropped and callers still carry on as if it was
        // sent.
        if (IsConnected())
            AsteriskClientSocket.Send(byteData);
    }
    #endregion SEND / RECEIVE DATA
}
