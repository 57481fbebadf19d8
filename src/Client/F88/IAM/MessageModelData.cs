/*
 * Holds the pending in-app messages as a queue ordered for display. SetData computes each incoming
 * message's priority from its popup group, merges the new messages with those still queued by ID,
 * sorts them and refills the queue, then raises OnDataUpdated so the view can load layouts.
 * Consumers drain the queue with GetNextMessage, and HandleGameAction passes actions on to
 * whichever layouts are listening.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Client.F88.Services;

namespace RENNOTIA.Client.F88.IAM
{
    public class MessageModelData : IMessageModelData
    {
        public bool HasMessages { get { return _messages.Count > 0; } }

        public event Action OnDataUpdated;
        public event Action<GameActionsService.eActionType, string> GameActionOccured;
        
        private Queue<Message> _messages;
        private Dictionary<string, int> _popupPriority;

        public MessageModelData()
        {
            _messages = new Queue<Message>();
            _popupPriority = new Dictionary<string, int>();
        }

        public void SetData(Message[] data)
        {
            // Group priorities must be loaded before new priorities are computed, because
            // SetNewMessagesPriority reads them.
            SetPopupsPriority();
            SetNewMessagesPriority(data);
            SetCurrentMessages(data);

            if (OnDataUpdated != null)
            {
                OnDataUpdated();
            }
        }

        public List<Message> GetMessages()
        {
            return _messages.ToList();
        }

        public Message GetNextMessage()
        {
            // Dequeues, so each message is handed out once. Returns null when the queue is empty.
            return _messages.Count > 0 ? _messages.Dequeue() : null;
        }

        public void HandleGameAction(GameActionsService.eActionType actionType, string value)
        {
            if (GameActionOccured != null)
            {
                GameActionOccured(actionType, value);
            }
        }

        private void SetPopupsPriority()
        {
            // The priorities are read from the popup manager once and cached for the lifetime of
            // this model.
            if (_popupPriority.Count > 0)
            {
                return;
            }

            int superUrgentPriority = F88Client.Instance.PopupManager.GetPopupState(F88PopupManager.PopupNames.Super_Urgent_IAM.ToString()).Config.Priority;
            int urgentPriority = F88Client.Instance.PopupManager.GetPopupState(F88PopupManager.PopupNames.Urgent_IAM.ToString()).Config.Priority;
            int highPriority = F88Client.Instance.PopupManager.GetPopupState(F88PopupManager.PopupNames.High_IAM.ToString()).Config.Priority;
            int midPriority = F88Client.Instance.PopupManager.GetPopupState(F88PopupManager.PopupNames.Mid_IAM.ToString()).Config.Priority;
            int lowPriority = F88Client.Instance.PopupManager.GetPopupState(F88PopupManager.PopupNames.Low_IAM.ToString()).Config.Priority;

            _popupPriority.Add(F88PopupManager.PopupNames.Super_Urgent_IAM.ToString(), superUrgentPriority);
            _popupPriority.Add(F88PopupManager.PopupNames.Urgent_IAM.ToString(), urgentPriority);
            _popupPriority.Add(F88PopupManager.PopupNames.High_IAM.ToString(), highPriority);
            _popupPriority.Add(F88PopupManager.PopupNames.Mid_IAM.ToString(), midPriority);
            _popupPriority.Add(F88PopupManager.PopupNames.Low_IAM.ToString(), lowPriority);
        }

        private void SetCurrentMessages(Message[] messages)
        {
            List<Message> tempMessagesList = new List<Message>();
            Dictionary<int, Message> tempMessagesMap = new Dictionary<int, Message>();
            
            // Queued messages go into the map first. When an incoming message repeats a queued ID,
            // the queued instance is kept and the incoming one is dropped, and duplicates inside
            // the incoming array keep the first.
            foreach(Message message in _messages)
            {
                tempMessagesMap.Add(message.ID, message);
            }

            foreach (Message incomingMessage in messages)
            {
                if (tempMessagesMap.ContainsKey(incomingMessage.ID))
                {
                    continue;
                }

                tempMessagesMap.Add(incomingMessage.ID, incomingMessage);
            }

            tempMessagesList.AddRange(tempMessagesMap.Values);

            // Sorted by InnerGroupPriority, ascending. OrderBy is stable, so equal values keep the
            // order the map yields them. For example, values 3, 1, 2 are queued as 1, 2, 3.
            List<Message> orderList = tempMessagesList.OrderBy((Message m) => m.InnerGroupPriority).ToList<Message>();
            _messages.Clear();

            foreach (Message message in orderList)
            {
                _messages.Enqueue(message);
            }
        }

        private void SetNewMessagesPriority(Message[] dataMessages)
        {
            foreach(Message dataMessage in dataMessages)
            {
                // Priority is the group's configured popup priority plus the inner value: a group
                // priority of 100 and an inner value of 5 give 105. A GroupPriority that is not
                // one of the five cached names throws KeyNotFoundException.
                dataMessage.Priority = _popupPriority[dataMessage.GroupPriority] + dataMessage.InnerGroupPriority;
            }
        }
    }
}
