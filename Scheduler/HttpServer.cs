/*
 * Runs a small HTTP listener that lets clients on the same machine interrupt, start or stop the
 * dispatcher with GET requests. RunReceiver blocks its thread and serves one request at a time
 * until the listener stops. StopReceiver aborts the shared listener from another thread, which
 * makes the pending GetContext throw and ends the loop. Every reply goes through SendResponse,
 * which writes a UTF-8 text body and closes the response.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ALRINO.Scheduler
{
    internal static class HttpServer
    {
        /// <summary>
        /// Created and started by RunReceiver and aborted by StopReceiver; null until RunReceiver
        /// has run.
        /// </summary>
        private static HttpListener _web;

        static void SendResponse(HttpListenerResponse Resp, int Code, string Stat, string Msg)
        {
            Resp.StatusCode = Code;
            Resp.StatusDescription = Stat;
            Resp.AppendHeader("Allow", "HEAD, GET");
            Resp.AppendHeader("Server", "ACP Scheduler command receiver");
            // An empty Msg gives a zero-length body, as the HEAD and 405 replies use.
            byte[] b = Encoding.UTF8.GetBytes(Msg);
            Resp.ContentLength64 = b.Length;
            // If the client has already disconnected, writing or closing throws; the response is
            // then aborted so the receive loop can go on to the next request.
            try
            {
                Stream o = Resp.OutputStream;
                o.Write(b, 0, b.Length);
                o.Close();
                Resp.Close();
            }
            catch (HttpListenerException) { Resp.Abort(); }
            catch (IOException) { Resp.Abort(); }
        }

        public static void StopReceiver()
        {
            // Does nothing if RunReceiver has not yet created the listener.
            if (_web != null) _web.Abort();
        }

        public static void RunReceiver()
        {
            try
            {
                int n = Engine.HttpCommandPort;
                try
                {
                    _web = new HttpListener();
                    // The + wildcard accepts any host name on port n; without a URL reservation
                    // for the running account, Start throws HttpListenerException, which is logged
                    // below.
                    _web.Prefixes.Add("http://+:" + n + "/");
                    _web.Start();
                    Logger.Log("HTTP command receiver is listening on port " + n, LogLevel.Normal);
                }
                catch (HttpListenerException e)
                {
                    Logger.Log("HTTP command listener is not active: " + e.Message, LogLevel.Brief);
                    Logger.Log("  Unless you specifically need this, you can ignore this message. Otherwise, if this is ", LogLevel.Brief);
                    Logger.Log("  Windows 8-11, you will need to add permission (ACL) to listen on port " + n + ".", LogLevel.Brief);
                    Logger.Log("  See Scheduler Help > Configuring the Program > Noteworthy Configuration Options, at the bottom.", LogLevel.Brief);
                    // The receiver ends here without serving anything; _web stays assigned but is
                    // not listening.
                    return;
                }
                // IsListening turns false once StopReceiver aborts the listener.
                while (_web.IsListening)
                {
                    HttpListenerContext c;
                    try
                    {
                        // Blocks until a request arrives; an abort from StopReceiver throws here
                        // and ends the loop.
                        c = _web.GetContext();
                    }
                    catch (HttpListenerException)
                    {
                        break;
                    }
                    HttpListenerRequest q = c.Request;
                    HttpListenerResponse r = c.Response;
                    string msg;
                    if (!q.LocalEndPoint.Address.Equals(q.RemoteEndPoint.Address))
                    {
                        msg = "Local requests only, sorry";
                        Logger.Log("HTTP COMMAND " + msg, LogLevel.Brief);
                        SendResponse(r, 403, "Forbidden", msg);
                    }
                    else switch (q.HttpMethod.ToUpper())
                    {
                        case "GET":
                            // The raw URL is lowercased and matched whole, so "/Interrupt" works,
                            // but "/interrupt?x=1" or "/interrupt/" gets 404.
                            switch (q.RawUrl.ToLower())
                            {
                                case "/interrupt":
                                    // Passing false leaves running Plans alone, unlike the true
                                    // passed for /intstoprunning.
                                    Engine.InterruptDispatcher(false);
                                    msg = "Dispatcher has been interrupted";
                                    SendResponse(r, 202, "Accepted", msg);
                                    Logger.Log("HTTP INTERRUPT " + msg, LogLevel.Normal);
                                    break;
                                case "/intstoprunning":
                                    Engine.InterruptDispatcher(true);
                                    msg = "Dispatcher has been interrupted, and all running Plans were stopped/failed.";
                                    Logger.Log("HTTP INTERRUPT " + msg, LogLevel.Normal);
                                    SendResponse(r, 202, "Accepted", msg);
                                    break;
                                case "/startdisp":
                                    // Asking to start a running dispatcher, or to stop a stopped
                                    // one, still returns 202; only the message differs.
                                    if (Engine.Enabled)
                                        msg = "Dispatcher already running";
                                    else
                                    {
                                        Engine.Enabled = true;
                                        msg = "Dispatcher has been started.";
                                    }
                                    Logger.Log("HTTP COMMAND " + msg, LogLevel.Normal);
                                    SendResponse(r, 202, "Accepted", msg);
                                    break;
                                case "/stopdisp":
                                    if (Engine.Enabled == false)
                                        msg = "Dispatcher already stopped.";
                                    else
                                    {
                                        Engine.Enabled = false;
                                        msg = "Dispatcher has been stopped.";
                                    }
                                    Logger.Log("HTTP COMMAND " + msg, LogLevel.Normal);
                                    SendResponse(r, 202, "Accepted", msg);
                                    break;
                                default:
                                    msg = "Command not recognized.";
                                    Logger.Log("HTTP COMMAND " + msg, LogLevel.Brief);
                                    SendResponse(r, 404, "Not Found", msg);
                                    break;
                            }
                            break;
                        case "HEAD":
                            // HEAD gets no body and no command is carried out.
                            SendResponse(r, 204, "No Content", "");
                            break;
                        default:
                            SendResponse(r, 405, "Method not allowed", "");
                            break;
                    }
                }
                // Reached only when the loop ends normally; a thread interrupt is swallowed
                // silently and any other exception is logged instead.
                Logger.Log("HTTP command receiver shutting down", LogLevel.Normal);
            }
            catch (ThreadInterruptedException) { }
            catch (Exception e) { Logger.Log(e.ToString(), LogLevel.Brief); }
        }
    }
}
