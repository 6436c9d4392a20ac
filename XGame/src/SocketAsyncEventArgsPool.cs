/*
 * Keeps reusable SocketAsyncEventArgs in a FIFO queue behind one lock. Pop never returns null: an
 * empty pool creates a new instance. Handed-out items are not tracked, so Dispose only disposes
 * those queued at that moment.
 */
using System;
using System.Net.Sockets;
using System.Collections.Concurrent;
using System.Collections.Generic;

internal class SocketAsyncEventArgsPool : IDisposable
{
    private object lockObj;
    private Queue<SocketAsyncEventArgs> m_pool;

    public SocketAsyncEventArgsPool(int capacity)
    {
        // The capacity only sizes the queue at first; Push grows it past that without limit.
        m_pool = new Queue<SocketAsyncEventArgs>(capacity);
        lockObj = new object();
    }

    public void Push(SocketAsyncEventArgs item)
    {
        if (item == null)
        {
            throw new ArgumentNullException("Items added to a SocketAsyncEventArgsPool cannot be null");
        }
        lock (lockObj)
        {
            m_pool.Enqueue(item);
        }
    }

    public SocketAsyncEventArgs Pop()
    {
        lock (lockObj)
        {
            if (m_pool.Count > 0)
            {
                return m_pool.Dequeue();
            }
            else
            {
                // Fresh instances are not counted anywhere; they join the pool only when the
                // caller pushes them back.
                return new SocketAsyncEventArgs();
            }
        }
    }

    // The number of SocketAsyncEventArgs instances in the pool.
    public int Count
    {
        get { lock (lockObj) { return m_pool.Count; } }
    }

    public void Dispose()
    {
        lock (lockObj)
        {
            while (m_pool.Count > 0)
            {
                m_pool.Dequeue().Dispose();
            }
        }
    }
}
