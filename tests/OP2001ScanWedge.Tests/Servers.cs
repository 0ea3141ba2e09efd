/*
 * Test servers on the loopback address, each taking one delivery from the program under test and
 * keeping what arrived so the test can check it afterwards. Http and Smtp each serve from one
 * background thread, answering one request or one connection. Their Dispose waits up to two
 * seconds for that thread before closing the listener, so read their recorded values after
 * Dispose. Ftp runs an external pyftpdlib process instead and blocks in its constructor until that
 * process accepts connections. All three get their port from FreePort.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace OP2001ScanWedge.Tests
{
    /// <summary>Servers on 127.0.0.1 that the logging tests send to; each takes one delivery.</summary>
    public static class Servers
    {
        /// <summary>
        /// Gets a port by binding a listener to port 0, which makes the operating system pick an
        /// unused one. It reads the number back and releases the listener, so the caller can bind
        /// that port itself.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Answers one HTTP request with the given status; the request is kept.</summary>
        public class Http : IDisposable
        {
            public readonly int Port = FreePort();
            /// <summary>
            /// Written by the serving thread when the request arrives, and left null until then.
            /// </summary>
            public string Body, Method, ContentType, UserAgent, SoapAction;
            private readonly HttpListener _listener = new HttpListener();
            private readonly Thread _thread;

            public Http(int status)
            {
                _listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
                _listener.Start();
                // The thread calls GetContext once, so only the first request is recorded and
                // answered; anything sent later gets no reply.
                _thread = new Thread(() =>
                {
                    HttpListenerContext context = _listener.GetContext();
                    HttpListenerRequest request = context.Request;
                    Method = request.HttpMethod;
                    ContentType = request.ContentType;
                    UserAgent = request.UserAgent;
                    // The header collection returns null for a missing header, so SoapAction stays
                    // null for requests that are not SOAP.
                    SoapAction = request.Headers["SOAPAction"];
                    using (StreamReader reader = new StreamReader(request.InputStream))
                        Body = reader.ReadToEnd();
                    // Closing the response sends the status with an empty body, which completes
                    // the client's request.
                    context.Response.StatusCode = status;
                    context.Response.Close();
                });
                _thread.IsBackground = true;
                _thread.Start();
            }

            public void Dispose()
            {
                // Join lets the request finish and its fields be set before the test reads them;
                // the listener is closed even if no request came within the two seconds.
                _thread.Join(2000);
                _listener.Close();
            }
        }

        /// <summary>Takes one message over plain SMTP and keeps its envelope and data.</summary>
        public class Smtp : IDisposable
        {
            public readonly int Port = FreePort();
            public readonly StringBuilder Dialog = new StringBuilder();
            private readonly TcpListener _listener;
            private readonly Thread _thread;

            public Smtp()
            {
                _listener = new TcpListener(IPAddress.Loopback, Port);
                _listener.Start();
                _thread = new Thread(Serve);
                _thread.IsBackground = true;
                _thread.Start();
            }

            /// <summary>
            /// Plays the server side of one SMTP session, replying to each line so a client can
            /// send a full message. Every received line is appended to Dialog, so the envelope,
            /// headers and body can all be checked later.
            /// </summary>
            void Serve()
            {
                try
                {
                    using (TcpClient client = _listener.AcceptTcpClient())
                    using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                    using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII))
                    {
                        writer.AutoFlush = true;
                        // The 220 greeting must come first, because an SMTP client waits for it
                        // before sending anything.
                        writer.Write("220 localhost\r\n");
                        string line;
                        bool data = false;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Dialog is also read by the Text getter on the test thread, so both
                            // sides take the same lock.
                            lock (Dialog)
                                Dialog.Append(line).Append("\n");
                            // Inside DATA, lines are recorded but not treated as commands, until a
                            // lone "." ends the message.
                            if (data)
                            {
                                if (line == ".")
                                {
                                    data = false;
                                    writer.Write("250 queued\r\n");
                                }
                                continue;
                            }
                            // The command is the first four characters in upper case: "mail
                            // FROM:<a@b>" gives "MAIL" and "250 ok", and "STARTTLS" gives "STAR"
                            // and a 502, which keeps the session in plain text. A shorter line is
                            // compared whole.
                            string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line;
                            if (command == "DATA")
                            {
                                data = true;
                                writer.Write("354 go on\r\n");
                            }
                            else if (command == "QUIT")
                            {
                                // After 221 the loop ends, and leaving the using blocks closes the
                                // connection.
                                writer.Write("221 bye\r\n");
                                break;
                            }
                            else if (command == "STAR")
                                writer.Write("502 no TLS\r\n");
                            else
                                writer.Write("250 ok\r\n");
                        }
                    }
                }
                catch (IOException)
                {
                }
            }

            public string Text
            {
                // Returns a snapshot of every line received so far, one per "\n".
                get { lock (Dialog) return Dialog.ToString(); }
            }

            public void Dispose()
            {
                // The listener is stopped after the join, whether or not a client connected.
                _thread.Join(2000);
                _listener.Stop();
            }
        }

        /// <summary>Debian's pyftpdlib, writable by user "scan", password "wedge".</summary>
        public class Ftp : IDisposable
        {
            public readonly int Port = FreePort();
            private readonly Process _process;

            public Ftp(string folder)
            {
                ProcessStartInfo start = new ProcessStartInfo("/usr/bin/python3",
                    "-m pyftpdlib -i 127.0.0.1 -p " + Port + " -w -d " + folder + " -u scan -P wedge");
                start.UseShellExecute = false;
                start.RedirectStandardError = true;
                _process = Process.Start(start);
                // Standard error is read asynchronously into an empty handler, so the server's log
                // output is drained and can't fill the pipe.
                _process.ErrorDataReceived += delegate { };
                _process.BeginErrorReadLine();
                // Polls every 100 ms for up to 10 seconds, returning as soon as a TCP connection
                // to the port succeeds.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (DateTime.Now < end)
                {
                    try
                    {
                        using (new TcpClient("127.0.0.1", Port))
                            return;
                    }
                    catch (SocketException)
                    {
                        Thread.Sleep(100);
                    }
                }
                // Reached only when no connection succeeded before the deadline.
                throw new TimeoutException("pyftpdlib did not start");
            }

            public void Dispose()
            {
                // Killing the process is the only way it stops, and WaitForExit holds until the
                // process is gone.
                _process.Kill();
                _process.WaitForExit();
            }
        }
    }
}
