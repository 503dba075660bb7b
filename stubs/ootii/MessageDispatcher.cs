// Stand-in for com.ootii.Messages: a dispatcher of messages to listeners by type, delayed sends on the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.ootii.Messages
{
    public interface IMessage
    {
        string Type { get; }
        object Data { get; }
    }

    public class Message : IMessage
    {
        public string Type { get; set; }
        public object Data { get; set; }
    }

    public delegate void MessageHandler(IMessage message);

    public static class MessageDispatcher
    {
        static readonly Dictionary<string, List<MessageHandler>> listeners = new Dictionary<string, List<MessageHandler>>();

        public static void AddListener(string messageType, MessageHandler handler, bool immediate = false)
        {
            if (!listeners.TryGetValue(messageType, out List<MessageHandler> list))
                listeners[messageType] = list = new List<MessageHandler>();
            if (!list.Contains(handler)) list.Add(handler);
        }

        public static void RemoveListener(string messageType, MessageHandler handler, bool immediate = false)
        {
            if (listeners.TryGetValue(messageType, out List<MessageHandler> list)) list.Remove(handler);
        }

        public static void SendMessage(string messageType)
        {
            SendMessage(null, messageType, null, 0f);
        }

        public static void SendMessage(object sender, object recipient, string messageType, object data, float delay)
        {
            SendMessage(sender, messageType, data, delay);
        }

        public static void SendMessage(object sender, string messageType, object data, float delay)
        {
            var message = new Message { Type = messageType, Data = data };
            if (delay > 0f) PlayerLoop.After(delay, false, () => Dispatch(message));
            else Dispatch(message);
        }

        public static void SendMessage(string messageType, float delay = 0f)
        {
            SendMessage(null, messageType, null, delay);
        }

        static void Dispatch(IMessage message)
        {
            if (!listeners.TryGetValue(message.Type, out List<MessageHandler> list)) return;
            foreach (MessageHandler handler in list.ToArray())
            {
                if (handler.Target is UnityEngine.Object o && o == null) { list.Remove(handler); continue; }
                handler(message);
            }
        }
    }
}
