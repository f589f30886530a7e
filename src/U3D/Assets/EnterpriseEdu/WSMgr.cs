/*
 * Base WebSocket client that dispatches JSON messages by their "cmd" number and keeps the
 * connection up. Connect creates the socket once, hooks the message and error handlers, and starts
 * a background thread. Every 5 seconds that thread reconnects a socket that is not open and, on
 * success, resends the credential text. Handlers come from RegisterHandler, and a message that
 * arrives before its handler is registered is not dispatched to it. Close drops the socket, which
 * also ends the reconnect loop.
 */
using LitJson;
using System;
using System.Collections.Generic;
using U3D.Assets.EnterpriseEdu.Pages;
using U3D.Assets.Framework;
using WebSocketSharp;

namespace U3D.Assets.EnterpriseEdu
{
    class WSMgr
    {
        public WSMgr() { }
        protected WebSocket ws = null;
        /// <summary>
        /// Counts every credential send, both from the reconnect thread and after unregister
        /// replies, across all instances.
        /// </summary>
        public static int SendLoginPckCount = 0;
        Dictionary<int, Handler> handler = new Dictionary<int, Handler>();
        /// <summary>
        /// Closes the socket if the object is collected without Close having been called.
        /// </summary>
        ~WSMgr()
        {
            Close();
        }

        int ReconnectCount = 0;
        /// <summary>
        /// authkey is the full credential message text and is sent as is. A second call with a
        /// socket already present does nothing.
        /// </summary>
        protected void Connect(string url, string authkey)
        {
            if (ws == null)
            {
                // The socket is not opened here. The reconnect thread's first pass finds it closed
                // and performs the first connect and credential send.
                ws = new WebSocket(url);
                System.EventHandler<MessageEventArgs> onMessage = delegate(object sender, MessageEventArgs e)
                {
                    try
                    {
                        JsonData j = JsonMapper.ToObject(e.Data);
                        if (j["cmd"] != null)
                        {
                            int c = (int)j["cmd"];
                            // A cmd with no registered handler is skipped.
                            if (handler.ContainsKey(c))
                            {
                                handler[c].Invoke(j);
                            }
                        }

                        // Error replies are checked after dispatch, so a message with both cmd and
                        // err goes through both paths.
                        if (j.IsObject && j["err"] != null)
                        {
                            if (j["errno"] != null)
                            {
                                switch ((int)j["errno"])
                                {
                                    case (int)ErrNO.unregister:
                                        // Resends the credential text on the same socket.
                                        SendLoginPckCount++;
                                        ws.Send(authkey);
                                        break;
                                    case (int)ErrNO.prompt:
                                        U3D.Assets.Framework.UserControl.MessageBox.Show((string)j["err"]);
                                        break;
                                    // Opens a Login page on the main thread unless one is already
                                    // active.
                                    case (int)ErrNO.unlogin:
                                    case (int)ErrNO.memberinvalid:
                                        GDI.InvokeInMainThread(delegate()
                                        {
                                            Login win = null;
                                            GDI.Active<Login>(ref win);
                                            if (win == null)
                                            {
                                                win = new Login();
                                            }
                                        });
                                        break;
                                    // Any other errno, or an err without errno, is raised and then
                                    // passed to GDI.DoException by the catch below.
                                    default:
                                        throw new Other.UserException.ServiceDataError(ws.Url.ToString(), (string)j["err"] + "@imws");
                                }
                            }
                            else
                            {
                                throw new Other.UserException.ServiceDataError(ws.Url.ToString(), (string)j["err"] + "@imws");
                            }
                        }
                    }
                    catch (Exception ee)
                    {
                        GDI.DoException("即时消息", ee);
                    }
                };

                System.EventHandler<ErrorEventArgs> onError = delegate(object sender, ErrorEventArgs ee)
                {
                    if (!Other.Toolkit.IsDebug())
                    {
                        GDI.Info("---");
                    }
                    else
                    {
                        U3D.Assets.Framework.UserControl.MessageBox.Show("IMWS_ERR:" + ee.Exception.Message + ee.Exception.StackTrace);
                    }
                };

                ws.OnMessage += onMessage;

                ws.OnError += onError;

                System.Threading.Thread reconnectThread = new System.Threading.Thread(delegate()
                  {
                      // Runs while ws is set. Close sets it to null, which ends the loop after the
                      // current sleep.
                      while (ws != null)
                      {
                          // Works on a local copy, so a concurrent Close that sets ws to null does
                          // not affect this pass.
                          WebSocket t = ws;
                          try
                          {
                              if (!t.IsAlive || t.ReadyState != WebSocketState.Open)
                              {
                                  ReconnectCount++;
                                  // The first five failed attempts in a row show a plain message;
                                  // from the sixth the attempt number is shown. A successful
                                  // reconnect resets the count.
                                  if (ReconnectCount > 5)
                                  {
                                      GDI.Info(string.Format("连结异常断开，正在重连({0})！", ReconnectCount));
                                  }
                                  else
                                  {
                                      GDI.Info("...");
                                  }
                                  // Closes before connecting again. Exceptions from either call
                                  // are swallowed and the attempt repeats 5 seconds later.
                                  t.Close();
                                  t.Connect();
                                  if (t.ReadyState == WebSocketState.Open && t.IsAlive)
                                  {
                                      ReconnectCount = 0;
                                      SendLoginPckCount++;
                                      t.Send(authkey);
                                  }
                              }
                          }
                          catch (Exception e)
                          {

                          }
                          System.Threading.Thread.Sleep(5000);
                      }

                  });
                reconnectThread.Start();
            }
        }

        public void RegisterHandler(int cmd, Handler h)
        {
            lock (handler)
            {
                // Dictionary.Add throws on a duplicate cmd, so each command has exactly one
                // handler.
                handler.Add(cmd, h);
            }
        }

        public virtual void Close()
        {
            // Clearing ws also stops the reconnect thread. A later call, such as the one from the
            // finalizer, finds ws null and does nothing.
            if (ws != null) ws.Close();
            ws = null;
        }
        public delegate bool Handler(JsonData json);
    }
}
