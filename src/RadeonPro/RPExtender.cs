/*
 * Keeps a table that maps message names to native function pointers. SendTaskMessage looks up a
 * name, bundles its pointer with the call's arguments in an RPExtenderStateObject, and starts a
 * new thread. That thread turns the pointer into an RPExtenderEventHandler and calls it with the
 * arguments wrapped in RPExtenderEventArgs.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections.Generic;

namespace RadeonPro
{
  public delegate void RPExtenderEventHandler(object sender, RPExtenderEventArgs e);
  public delegate void RPExtenderThreadProc(object[] o);

  public class RPExtender : MarshalByRefObject
  {
    private Form _form;
    public Form Owner { get { return _form; } }
    private Dictionary<string, IntPtr> _messages = new Dictionary<string,IntPtr>();

    public RPExtender() { }
    public RPExtender(Form form) : this()
    {
      _form = form;
    }

    /// <summary>
    /// Returning null gives this remoted object an infinite lifetime, so its lease never expires
    /// while proxies hold it.
    /// </summary>
    public override object InitializeLifetimeService()
    {
      return null;
    }

    /// <summary>
    /// A second registration under an existing name is ignored, and the first callback stays.
    /// </summary>
    public void RegisterMessage(string message, IntPtr callback)
    {
      if (!IsMessageRegistered(message))
      {
        _messages.Add(message, callback);
      }
    }

    public List<string> GetRegisteredMessages()
    {
      // Returns a copy of the keys, so changing the list does not touch the table.
      return new List<string>(_messages.Keys);
    }

    public bool IsMessageRegistered(string msg)
    {
      return _messages.ContainsKey(msg);
    }

    /// <summary>
    /// Each call starts its own thread and returns without waiting, so the callback does not run on
    /// the form's UI thread.
    /// </summary>
    public void SendTaskMessage(string msg, params object[] p)
    {
      if ( _messages.ContainsKey(msg) )
      {
        RPExtenderStateObject state = new RPExtenderStateObject(_messages[msg],p);
        Thread t = new Thread(state.InternalThreadProc);
        t.Start();
      }
      else
      {
        throw new Exception(String.Format("{0} message is not registered", msg));
      }
    }

    public void KeepAlive() 
    {
    }
  }

  public class RPExtenderStateObject
  {
    public object[] Objects;
    private IntPtr _ptr;

    public RPExtenderStateObject(IntPtr ptr, params object[] o)
    {
      _ptr = ptr;
      Objects = o;
    }

    public void InternalThreadProc()
    {
      RPExtenderEventHandler taskDoneMethod = null;
      // Uses the stored pointer as a function with RPExtenderEventHandler's signature and passes
      // this object as the sender.
      taskDoneMethod = (RPExtenderEventHandler)Marshal.GetDelegateForFunctionPointer(_ptr, typeof(RPExtenderEventHandler));

      if (taskDoneMethod != null)
      {
        // An exception escaping a thread's start method would end the process, so callback errors
        // are discarded here.
        try
        {
          taskDoneMethod(this, new RPExtenderEventArgs(Objects));
        }
        catch
        {
          //Catch any unhandled errors in the Plugin
        }
      }
    }
  }

  public class RPExtenderEventArgs : EventArgs
  {
    private object[] _params;
    public object[] Params { get { return _params; } }

    /// <summary>
    /// Leaves Params null.
    /// </summary>
    public RPExtenderEventArgs()
    {
    }

    public RPExtenderEventArgs(params object[] p)
    {
      _params = p;
    }
  }
}
