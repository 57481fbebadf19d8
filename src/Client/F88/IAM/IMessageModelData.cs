/*
 * Contract shared by the message queue, the view that loads layouts, and each shown layout.
 * SetData fills the queue and raises OnDataUpdated, and HandleGameAction re-raises an action
 * through GameActionOccured.
 */
using RENNOTIA.Client.F88.Services;

namespace RENNOTIA.Client.F88.IAM
{
    public interface IMessageModelData
    {
        bool HasMessages { get; }

        event System.Action OnDataUpdated;
        event System.Action<GameActionsService.eActionType, string> GameActionOccured;

        void SetData(Message[] data);

        System.Collections.Generic.List<Message> GetMessages();

        Message GetNextMessage();

        void HandleGameAction(GameActionsService.eActionType actionType, string value);
    }
}
