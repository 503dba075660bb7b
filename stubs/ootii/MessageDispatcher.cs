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

    public delegate void MessageHandler(IMessage rMessage);

    public static class MessageDispatcher
    {
        static readonly Dictionary<string, List<MessageHandler>> listeners = new Dictionary<string, List<MessageHandler>>();

        public static void AddListener(string rMessageType, MessageHandler rHandler, bool rImmediate = false)
        {
            if (!listeners.TryGetValue(rMessageType, out List<MessageHandler> list))
                listeners[rMessageType] = list = new List<MessageHandler>();
            if (!list.Contains(rHandler)) list.Add(rHandler);
        }

        public static void RemoveListener(string rMessageType, MessageHandler rHandler, bool rImmediate = false)
        {
            if (listeners.TryGetValue(rMessageType, out List<MessageHandler> list)) list.Remove(rHandler);
        }

        public static void SendMessage(string rMessageType)
        {
            SendMessage(null, rMessageType, null, 0f);
        }

        public static void SendMessage(object rSender, object rRecipient, string rMessageType, object rData, float rDelay)
        {
            SendMessage(rSender, rMessageType, rData, rDelay);
        }

        public static void SendMessage(object rSender, string rMessageType, object rData, float rDelay)
        {
            var message = new Message { Type = rMessageType, Data = rData };
            if (rDelay > 0f) PlayerLoop.After(rDelay, false, () => Dispatch(message));
            else Dispatch(message);
        }

        public static void SendMessage(string rType, float rDelay = 0f)
        {
            SendMessage(null, rType, null, rDelay);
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
