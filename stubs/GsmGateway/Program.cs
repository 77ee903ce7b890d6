// A stand-in for the GSM gateway's manager interface (the TCP text protocol that AsteriskManager
// and MDIForm.ConnectToMultipleGateWay talk to). It is not the device: it is a plain console
// program for running the SMS server without one.
//
// Usage: GsmGateway.exe <port> <username> <secret> <number of SIM ports>
// Listens on 127.0.0.1:<port>. SIM port p (1-based) is GSM span p+1, as the program counts.
// A console line "<port> <sender> <text>" delivers a received SMS to every logged-in client;
// '|' in the text splits it into the parts of one multi-part message.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GsmGateway
{
    class Program
    {
        static string userName, secret;
        static int simPorts;
        // Message IDs count on from the start time, so a restart doesn't reuse the IDs of the same day.
        static int lastSmsId = (int)DateTime.Now.TimeOfDay.TotalSeconds * 100;
        static int lastClientNo;
        static readonly List<Client> clients = new List<Client>();

        static int Main(string[] args)
        {
            int tcpPort;
            if (args.Length != 4 || !int.TryParse(args[0], out tcpPort) || !int.TryParse(args[3], out simPorts) || simPorts < 0)
            {
                Console.WriteLine("usage: GsmGateway.exe <port> <username> <secret> <number of SIM ports>");
                return 1;
            }
            userName = args[1];
            secret = args[2];

            TcpListener listener = new TcpListener(IPAddress.Loopback, tcpPort);
            listener.Start();
            Console.WriteLine("GSM gateway stand-in on 127.0.0.1:" + tcpPort + ", " + simPorts + " SIM port(s) = span(s) 2.." + (simPorts + 1));
            Console.WriteLine("Type \"<port> <sender> <text>\" to receive an SMS ('|' splits the text into parts).");
            Thread acceptThread = new Thread(() => AcceptClients(listener));
            acceptThread.IsBackground = true;
            acceptThread.Start();

            try
            {
                string line;
                // A NUL byte means standard input is not text: Mono puts a file it opened (mscorlib.dll)
                // on a closed standard input.
                while ((line = Console.In.ReadLine()) != null && line.IndexOf('\0') < 0)
                    ReceiveSms(line.Trim());
            }
            catch (Exception e)
            {
                Console.WriteLine("console: " + e.Message);
            }

            // Standard input closed (or not a console): keep serving the clients.
            acceptThread.Join();
            return 0;
        }

        static void AcceptClients(TcpListener listener)
        {
            while (true)
            {
                Socket socket = listener.AcceptSocket();
                Client client = new Client(socket, Interlocked.Increment(ref lastClientNo));
                lock (clients)
                    clients.Add(client);
                Thread thread = new Thread(client.Run);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        // The signal quality (0..31) of SIM port p: 31, 23, 15, 7, then again.
        static int Signal(int port)
        {
            return 31 - 8 * ((port - 1) % 4);
        }

        static bool IsSimPort(int port)
        {
            return port >= 1 && port <= simPorts;
        }

        // A console line "<port> <sender> <text>": one ReceivedSMS event per part, all with one ID.
        static void ReceiveSms(string line)
        {
            if (line == "")
                return;
            string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            int port;
            if (words.Length < 2 || !int.TryParse(words[0], out port))
            {
                Console.WriteLine("?? expected: <port> <sender> <text>");
                return;
            }
            if (!IsSimPort(port))
            {
                Console.WriteLine("?? port " + port + " is not one of the SIM ports 1.." + simPorts);
                return;
            }
            string sender = words[1];
            string[] parts = (words.Length > 2 ? words[2] : "").Split('|');
            int id = Interlocked.Increment(ref lastSmsId);
            string recvTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            StringBuilder events = new StringBuilder();
            for (int i = 0; i < parts.Length; i++)
                events.Append("Event: ReceivedSMS\r\n" +
                              "ID:" + id + "\r\n" +
                              "GsmSpan:" + (port + 1) + "\r\n" +
                              "Sender:" + sender + "\r\n" +
                              "Recvtime:" + recvTime + "\r\n" +
                              "Index:" + (i + 1) + "\r\n" +
                              "Total:" + parts.Length + "\r\n" +
                              "Content:" + Uri.EscapeDataString(parts[i]) + "\r\n\r\n");

            int delivered = 0;
            lock (clients)
                foreach (Client client in clients)
                    if (client.LoggedIn && client.Send(events.ToString()))
                        delivered++;
            Console.WriteLine("SMS in: id " + id + ", port " + port + " (span " + (port + 1) + "), from " + sender +
                              ", " + parts.Length + " part(s), sent to " + delivered + " client(s)");
        }

        class Client
        {
            readonly Socket socket;
            readonly string name;
            public volatile bool LoggedIn;

            public Client(Socket socket, int number)
            {
                this.socket = socket;
                name = "[" + number + "]";
            }

            public void Run()
            {
                Console.WriteLine(name + " connected from " + socket.RemoteEndPoint);
                try
                {
                    Send("Asterisk Call Manager/1.1\r\n");
                    byte[] buffer = new byte[4096];
                    string pending = "";
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    List<string> shown = new List<string>();
                    int count;
                    while ((count = socket.Receive(buffer)) > 0)
                    {
                        pending += Encoding.UTF8.GetString(buffer, 0, count);
                        int end;
                        while ((end = pending.IndexOf('\n')) >= 0)
                        {
                            string line = pending.Substring(0, end).TrimEnd('\r');
                            pending = pending.Substring(end + 1);
                            if (line != "")
                            {
                                int colon = line.IndexOf(':');
                                string key = colon < 0 ? line.Trim() : line.Substring(0, colon).Trim();
                                string value = colon < 0 ? "" : line.Substring(colon + 1).Trim();
                                headers[key] = value;
                                shown.Add(key.Equals("Secret", StringComparison.OrdinalIgnoreCase) ? key + ": ***" : line);
                            }
                            else if (headers.Count > 0)
                            {
                                Console.WriteLine(name + " <- " + string.Join("; ", shown));
                                Answer(headers);
                                headers.Clear();
                                shown.Clear();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(name + " " + e.Message);
                }
                lock (clients)
                    clients.Remove(this);
                socket.Close();
                Console.WriteLine(name + " disconnected");
            }

            /// <summary>
            /// Only Login, Ping and SMSCommand are answered; other manager actions that Asterisk
            /// accepts, such as Challenge for an md5 login and Logoff, get the unknown-command
            /// error here, and Logoff leaves the connection open.
            /// </summary>
            void Answer(Dictionary<string, string> request)
            {
                string action, actionId, reply;
                request.TryGetValue("Action", out action);
                // A request with no Action header is treated here as an unknown command; Asterisk
                // answers it with "Missing action in request" instead.
                action = (action ?? "").ToLowerInvariant();
                string id = request.TryGetValue("ActionID", out actionId) ? "ActionID: " + actionId + "\r\n" : "";

                if (action == "login")
                {
                    string user, pass;
                    request.TryGetValue("Username", out user);
                    request.TryGetValue("Secret", out pass);
                    // Only Username and Secret are checked; an Events header sent with the login
                    // is ignored, so every logged-in client gets the ReceivedSMS events, where
                    // Asterisk would honour Events: off.
                    LoggedIn = user == userName && pass == secret;
                    reply = LoggedIn
                        ? "Response: Success\r\n" + id + "Message: Authentication accepted\r\n\r\n"
                        : "Response: Error\r\n" + id + "Message: Authentication failed\r\n\r\n";
                }
                else if (action != "ping" && action != "smscommand")
                    reply = "Response: Error\r\n" + id + "Message: Invalid/unknown command\r\n\r\n";
                else if (!LoggedIn)
                    reply = "Response: Error\r\n" + id + "Message: Permission denied\r\n\r\n";
                else if (action == "ping")
                    reply = "Response: Success\r\n" + id + "Ping: Pong\r\n\r\n";
                else
                {
                    string command;
                    request.TryGetValue("Command", out command);
                    reply = RunCommand(command ?? "", id);
                }
                Send(reply);
            }

            // Command output lines end in '\n' alone, so the whole reply stays one block up to its
            // closing CR LF CR LF. In the quoted text of an SMS, a backslash escapes the next character.
            string RunCommand(string command, string id)
            {
                Match m = Regex.Match(command, "^gsm send sms (\\S+) (\\S+) \"((?:[^\"\\\\]|\\\\.)*)\" (\\S+)\\s*$", RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    int span;
                    int.TryParse(m.Groups[1].Value, out span);
                    int status = IsSimPort(span - 1) ? 1 : 0;
                    Console.WriteLine("SMS out: id " + m.Groups[4].Value + ", span " + m.Groups[1].Value + (status == 1 ? " (port " + (span - 1) + ")" : " (no such port)") +
                                      ", to " + m.Groups[2].Value + ": \"" + Regex.Replace(m.Groups[3].Value, "\\\\(.)", "$1") + "\"");
                    // Asterisk's reply to a Command action also carries a "Privilege: Command"
                    // line before the output; the replies here leave it out.
                    return "Response: Follows\r\n" + id +
                           (status == 1 ? "SMS to " + m.Groups[2].Value + " sent on span " + span + "\n" : "No SIM on span " + m.Groups[1].Value + "\n") +
                           "--END COMMAND--\r\n\r\n" +
                           "Event: UpdateSMSSend\r\nID:" + m.Groups[4].Value + "\r\nStatus:" + status + "\r\n\r\n";
                }

                m = Regex.Match(command, "^gsm show span (-?\\d+)\\s*$", RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    int span = int.Parse(m.Groups[1].Value);
                    int port = span - 1;
                    bool up = IsSimPort(port);
                    return "Response: Follows\r\n" + id +
                           "D-channel: " + (2 * port) + "\n" +
                           "Status: " + (up ? "Power on, Provisioned, Up, Active" : "Power on, Not provisioned") + "\n" +
                           "Signal Quality (0,31): " + (up ? Signal(port) : 0) + "\n" +
                           "Last event: " + (up ? "Up" : "SIM failed") + "\n" +
                           "--END COMMAND--\r\n\r\n";
                }

                if (Regex.IsMatch(command, "^gsm show spans\\s*$", RegexOptions.IgnoreCase))
                {
                    StringBuilder spans = new StringBuilder("Response: Follows\r\n" + id);
                    for (int port = 1; port <= simPorts; port++)
                        spans.Append("GSM span " + (port + 1) + ": Power on, Provisioned, Up, Active, signal " + Signal(port) + "\n");
                    return spans + "--END COMMAND--\r\n\r\n";
                }

                return "Response: Follows\r\n" + id + "No such command '" + command + "'\n--END COMMAND--\r\n\r\n";
            }

            // Sends one whole reply or event at once, so blocks of two threads never interleave.
            public bool Send(string text)
            {
                try
                {
                    lock (this)
                        socket.Send(Encoding.UTF8.GetBytes(text));
                    Console.WriteLine(name + " -> " + text.Replace("\r", "").TrimEnd('\n').Replace("\n\n", " || ").Replace("\n", " | "));
                    return true;
                }
                catch (Exception e)
                {
                    Console.WriteLine(name + " send failed: " + e.Message);
                    return false;
                }
            }
        }
    }
}
