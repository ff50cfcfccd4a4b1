/*
 * Keeps one multicast delegate per key so callers can subscribe handlers with zero to three typed
 * arguments, or handlers that return a value, and later fire them by key. add and addFun combine a
 * handler into the key's slot, release and releaseFun remove it, and broadcast and broadcastFun
 * invoke whatever the slot holds. The slot's type comes only from the cast at each call, so every
 * add, release and broadcast on one key must use the same delegate signature.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventNotifyBase<K>
{
	/// <summary>
	/// A key maps to null when AllocDelegate creates it or when its last handler is removed, and
	/// null plus a handler yields that handler.
	/// </summary>
	private Dictionary<K, Delegate> table = new Dictionary<K, Delegate>();

	public EventNotifyBase() { }

	public void add(K key, Callback callback)
	{
		AllocDelegate(key);
		// If the key already holds a delegate with another signature, this cast throws
		// InvalidCastException.
		table[key] = (Callback)table[key] + callback;
	}

	public void add<T>(K key, Callback<T> callback)
	{
		AllocDelegate(key);
		table[key] = (Callback<T>)table[key] + callback;
	}

	public void add<T, U>(K key, Callback<T, U> callback)
	{
		AllocDelegate(key);
		table[key] = (Callback<T, U>)table[key] + callback;
	}

	public void add<T, U, W>(K key, Callback<T, U, W> callback)
	{
		AllocDelegate(key);
		table[key] = (Callback<T, U, W>)table[key] + callback;
	}

	public void release(K key, Callback callback)
	{
		if (!(table.ContainsKey(key))) { return; }
		// An unknown key is ignored, and removing the last handler leaves the key in the table
		// with a null value.
		table[key] = (Callback)table[key] - callback;
	}
	public void release<T>(K key, Callback<T> callback)
	{
		if (!(table.ContainsKey(key))) { return; }

		table[key] = (Callback<T>)table[key] - callback;
	}
	public void release<T, U>(K key, Callback<T, U> callback)
	{
		if (!(table.ContainsKey(key))) { return; }
		table[key] = (Callback<T, U>)table[key] - callback;
	}
	public void release<T, U, W>(K key, Callback<T, U, W> callback)
	{
		if (!(table.ContainsKey(key))) { return; }

		table[key] = (Callback<T, U, W>)table[key] - callback;
	}


    public void release(K key)
    {
        // Drops the key and all of its handlers at once, whatever their signature.
        ReleaseDelegate(key);
    }


	public void broadcast(K key)
	{
		AllocDelegate(key);
		// Firing a key that has no handlers adds a null entry for it and does nothing else; unlike
		// the typed overloads, this one has no catch, so a handler's exception reaches the caller.
		if (table[key] != null)
		{
			((Callback)table[key])();
		}
	}

	public void broadcast<T>(K key, T arg1)
	{
		try
		{
			AllocDelegate(key);
			if (table[key] != null)
			{
				((Callback<T>)table[key])(arg1);
			}
		}
		catch (Exception a)
		{
			// Catches failures from the cast and from any handler and logs the exception with the
			// key; handlers after a throwing one in the chain do not run.
			Debug.LogError(string.Format("{0}:[{1}]", a.ToString(), key));
		}
	}

	public void broadcast<T, U>(K key, T arg1, U arg2)
	{
		try
		{
			AllocDelegate(key);
			if (table[key] != null)
			{
				((Callback<T, U>)table[key])(arg1, arg2);
			}
		}
		catch (Exception a)
		{
			Debug.LogError(string.Format("{0}:[{1}]", a.ToString(), key));
		}
	}

	public void broadcast<T, U, W>(K key, T arg1, U arg2, W arg3)
	{
		try
		{ 
            AllocDelegate(key);
            if (table[key] != null)
            {
                ((Callback<T, U, W>)table[key])(arg1, arg2, arg3);
            }
        }
        catch (Exception a)
        {
            Debug.LogError(string.Format("{0}:[{1}]", a.ToString(), key));
        }
	}

	public void addFun<T>(K key, Function<T> callback)
	{
		AllocDelegate(key);
		table[key] = (Function<T>)table[key] + callback;
	}

	public void addFun<T, U>(K key, Function<T, U> callback)
	{
		AllocDelegate(key);
		table[key] = (Function<T, U>)table[key] + callback;
	}

	public void releaseFun<T>(K key, Function<T> callback)
	{
		if (!(table.ContainsKey(key))) { return; }
		table[key] = (Function<T>)table[key] - callback;
	}
	public void releaseFun<T, U>(K key, Function<T, U> callback)
	{
		if (!(table.ContainsKey(key))) { return; }
		table[key] = (Function<T, U>)table[key] - callback;
	}
	public T broadcastFun<T>(K key)
	{
		AllocDelegate(key);
		if (table[key] != null)
		{
			// When several handlers are registered, all of them run, but only the last one's
			// result is returned.
			return ((Function<T>)table[key])();
		}
		return default(T);
	}

	public T broadcastFun<T, U>(K key, U arg1)
	{
		AllocDelegate(key);
		if (table[key] != null)
		{
			return ((Function<T, U>)table[key])(arg1);
		}
		return default(T);
	}

	public void CleanUp()
	{
		table.Clear();
	}

	private void AllocDelegate(K key)
	{
		if (!table.ContainsKey(key))
		{
			table.Add(key, (Delegate)null);
		}
	}

	private void ReleaseDelegate(K key)
	{
		if (table.ContainsKey(key))
		{
			table[key] = null;
			table.Remove(key);
		}
	}
}
