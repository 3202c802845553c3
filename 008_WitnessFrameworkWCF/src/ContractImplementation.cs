/*
 * Keeps a registry of connected WCF duplex clients, keyed by application type and name, and raises
 * events when they connect, disconnect or report errors. Register and the parameterless UnRegister
 * read the caller's callback channel from OperationContext.Current, so they only find a channel
 * inside a service operation call. The protected UnRegister overload takes the callback directly.
 * Every shown read and write of the registry list goes through one lock object. The
 * GetClientsOfType overloads let derived services pick callbacks to broadcast to, filtered by
 * application type, and can skip the sender.
 */
namespace Witness.Framework.WCF
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.ServiceModel;
  using System.Threading;

  using Witness.Framework.Interfaces.Enums;
  using Witness.Framework.WCF.EventArgs;

  /// <summary>
  /// Abstract base for a service contract implementation, where TCallback is the duplex callback
  /// contract whose channels are stored per client.
  /// </summary>
  public abstract class ContractImplementation<TCallback>
    where TCallback : class
  {
    /// <summary>
    /// Holds at most one entry per AppType and Name pair, because Register reuses a matching entry
    /// instead of adding a second one.
    /// </summary>
    private readonly List<PiccadillyClient> _callbackLookup = new List<PiccadillyClient>();

    // Lock for the callback lookup collection
    private readonly object _lockCallbackLookup = new object();

    // Maintains a list of all callbacks that are waiting to be completely registered.
    // Point of contention deserialising the callbacks and getting our IPAddress / Port combo in contention
    private readonly List<PiccadillyClient> _waitingList = new List<PiccadillyClient>();

    /// <summary>
    /// Raised only when Register adds a new entry, not when an existing entry only gets a new
    /// callback.
    /// </summary>
    public event EventHandler<ClientConnectedArgs> OnClientConnected;

    public event EventHandler<ClientConnectedArgs> OnClientDisconnected;

    public event EventHandler<WitnessErrorEventArgs> OnServiceError;

    /// <summary>
    /// Returns an array copy taken under the lock, so callers can enumerate it while other threads
    /// register or unregister.
    /// </summary>
    protected IEnumerable<PiccadillyClient> CallbackLookup
    {
      get
      {
        lock (_lockCallbackLookup)
        {
          return _callbackLookup.ToArray();
        }
      }
    }

    /// <summary>
    /// Copies the exception's message and stack trace into the event arguments; nothing happens
    /// when there are no subscribers.
    /// </summary>
    protected void ServiceError(string originator, Exception ex)
    {
      var errorEventArgs = new WitnessErrorEventArgs { Originator = originator, StackTrace = ex.StackTrace, Message = ex.Message };

      this.OnServiceError?.Invoke(this, errorEventArgs);
    }

    /// <summary>
    /// Removes the entry whose callback is the same object as client and returns quietly when there
    /// is none; exceptions are swallowed.
    /// </summary>
    protected void UnRegister(TCallback client)
    {
      try
      {
        PiccadillyClient found;

        lock (_lockCallbackLookup)
        {
          // Because TCallback is constrained to class, == here compares references, so a different
          // proxy for the same client will not match.
          found = _callbackLookup.FirstOrDefault(p => (p.Callback as TCallback) == client);
          if (found == null)
          {
            return;
          }

          _callbackLookup.Remove(found);
        }

        // Raised after the lock is released, so handlers do not run while the registry is locked.
        if (this.OnClientDisconnected != null)
        {
          this.OnClientDisconnected(this, new ClientConnectedArgs(found.AppType, found.Name, found.Callback));
        }
      }
      catch (Exception)
      {
        // Never called to avoid inability to unregister
      }
    }

    /// <summary>
    /// With excludeType false, keeps clients whose AppType is in appTypes; with true, keeps the
    /// rest. For example, with appTypes {A} and clients A:x and B:y, false gives [x] and true gives
    /// [y]. Callbacks that are not a T are dropped, and excludedOriginator is removed by reference.
    /// </summary>
    protected IEnumerable<T> GetClientsOfType<T>(IEnumerable<ApplicationTypes> appTypes, bool excludeType = false, T excludedOriginator = null)
      where T : class
    {
      lock (_lockCallbackLookup)
      {
        if (!excludeType)
        {
          return
            this.CallbackLookup.Where(client => appTypes.Contains(client.AppType))
                .Select(c => c.Callback)
                .OfType<T>()
                .Where(client => (null == excludedOriginator) || (client != excludedOriginator))
                .ToList();
        }

        return this.CallbackLookup.Where(client => !appTypes.Contains(client.AppType))
                   .Select(c => c.Callback)
                   .OfType<T>()
                   .Where(client => (null == excludedOriginator) || (client != excludedOriginator))
                   .ToList();
      }
    }

    /// <summary>
    /// Returns the callback of every client, whatever its type, that is a T, except
    /// excludedOriginator.
    /// </summary>
    protected IEnumerable<T> GetClientsOfType<T>(T excludedOriginator = null)
      where T : class
    {
      lock (_lockCallbackLookup)
      {
        return
          this.CallbackLookup.Select(c => c.Callback)
              .OfType<T>()
              .Where(client => (null == excludedOriginator) || (client != excludedOriginator))
              .ToList();
      }
    }

    /// <summary>
    /// Returns false when anything throws, including when there is no current operation context. A
    /// repeated name and type replaces the old callback, so a reconnecting client keeps a single
    /// entry.
    /// </summary>
    public bool Register(ApplicationTypes appType, string appName)
    {
      try
      {
        var currentCallback = OperationContext.Current.GetCallbackChannel<TCallback>();
        PiccadillyClient found;
        bool added = false;
        lock (this._lockCallbackLookup)
        {
          // Name matching uses string ==, which is ordinal and case-sensitive.
          found = _callbackLookup.FirstOrDefault(p => p.AppType == appType && p.Name == appName);
          if (found == null)
          {
            found = new PiccadillyClient(appType, appName, currentCallback);
            _callbackLookup.Add(found);
            added = true;
          }
          else
          {
            found.Callback = currentCallback;
          }
        }

        if (added)
        {
          this.OnClientConnected?.Invoke(this, new ClientConnectedArgs(found.AppType, found.Name, found.Callback));
        }

        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Returns true when there is no channel or no matching entry, and returns false only when an
    /// exception is thrown.
    /// </summary>
    public bool UnRegister()
    {
      try
      {
        var connectionChannel = OperationContext.Current.GetCallbackChannel<TCallback>();
        if (connectionChannel == null)
        {
          return true;
        }

        PiccadillyClient found;
        lock (this._lockCallbackLookup)
        {
          found = this._callbackLookup.FirstOrDefault(p => (p.Callback as TCallback) == connectionChannel);
          if (found != null)
          {
            this._callbackLookup.Remove(found);
            // Unlike the protected overload, this raises the event while the lock is still held.
            if (this.OnClientDisconnected != null)
            {
              this.OnClientDisconnected(this, new ClientConnectedArgs(found.AppType, found.Name, connectionChannel));
            }
          }
        }
      }
      catch (Exception)
      {
        // Never called to avoid inability to unregister
        return false;
      }

      return true;
    }
  }
}
