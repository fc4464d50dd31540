/*
 * Moves server messages from the socket thread to Unity's main thread. receive runs on the socket
 * thread: it looks in the locked on-thread table and either calls that handler at once or puts the
 * message in the locked queue, where sendMsg also puts locally built messages. Update drains the
 * queue each frame and calls the main-thread handler for each message's id. A message with no
 * handler is dropped.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QFramework.Common
{
    /// <summary>
    /// Hands network messages from the socket thread to the main thread: queued messages go to their
    /// handlers in Update, in arrival order. A message with an on-thread handler is handled at once on
    /// the receiving thread and is not queued.
    /// </summary>
    public class CrossThreadQueue : MonoBehaviour
    {
        public delegate void ServerReplyHandler(RMessage msg);

        private static CrossThreadQueue mSingleton;
        /// <summary>
        /// Only Update reads this table and it is not locked, so handlers should be added and
        /// removed on the main thread.
        /// </summary>
        private Dictionary<int, ServerReplyHandler> mHandlers = new Dictionary<int, ServerReplyHandler>();
        private Dictionary<int, ServerReplyHandler> mThreadHandlers = new Dictionary<int, ServerReplyHandler>();
        private Queue<RMessage> mQueue = new Queue<RMessage>();

        public static CrossThreadQueue Singleton
        {
            get { return mSingleton; }
        }

        void Awake()
        {
            mSingleton = this;
        }

        void OnDestroy()
        {
            // Clears the static reference only while it still points here, so destroying a stray
            // second instance leaves the active one in place.
            if (ReferenceEquals(mSingleton, this))
            {
                mSingleton = null;
            }
        }

        public void addHandler(int id, ServerReplyHandler handler)
        {
            add(mHandlers, id, handler);
        }

        public void removeHandler(int id, ServerReplyHandler handler)
        {
            remove(mHandlers, id, handler);
        }

        public void addHandlerOnThread(int id, ServerReplyHandler handler)
        {
            lock (mThreadHandlers)
            {
                add(mThreadHandlers, id, handler);
            }
        }

        public void removeHandlerOnThread(int id, ServerReplyHandler handler)
        {
            lock (mThreadHandlers)
            {
                remove(mThreadHandlers, id, handler);
            }
        }

        /// <summary>
        /// Queues a message for the main-thread handlers; data may be null.
        /// </summary>
        public void sendMsg(int id, byte[] data)
        {
            lock (mQueue)
            {
                mQueue.Enqueue(new RMessage(id, data));
            }
        }

        /// <summary>
        /// Called on the receiving thread for each message from the server.
        /// </summary>
        public void receive(RMessage msg)
        {
            ServerReplyHandler handler;
            lock (mThreadHandlers)
            {
                mThreadHandlers.TryGetValue(msg.MsgId, out handler);
            }
            // The handler runs after the lock is released, so a slow handler does not block adding
            // or removing on-thread handlers.
            if (handler != null)
            {
                handler(msg);
                return;
            }
            lock (mQueue)
            {
                mQueue.Enqueue(msg);
            }
        }

        void Update()
        {
            // Each dequeue takes the lock on its own and the handler runs outside it, so the
            // socket thread can keep enqueuing. Messages added during the drain are handled in the
            // same frame.
            while (true)
            {
                RMessage msg;
                lock (mQueue)
                {
                    if (mQueue.Count == 0)
                    {
                        return;
                    }
                    msg = mQueue.Dequeue();
                }
                ServerReplyHandler handler;
                if (mHandlers.TryGetValue(msg.MsgId, out handler) && handler != null)
                {
                    handler(msg);
                }
            }
        }

        private static void add(Dictionary<int, ServerReplyHandler> table, int id, ServerReplyHandler handler)
        {
            ServerReplyHandler old;
            table.TryGetValue(id, out old);
            // For a missing id old is null, and null plus the handler is just the handler. Adding
            // the same handler twice makes it run twice.
            table[id] = old + handler;
        }

        private static void remove(Dictionary<int, ServerReplyHandler> table, int id, ServerReplyHandler handler)
        {
            ServerReplyHandler old;
            if (table.TryGetValue(id, out old))
            {
                // Subtracting removes one occurrence. Removing the last one leaves null under the
                // id, which both dispatch paths check for.
                table[id] = old - handler;
            }
        }
    }
}
