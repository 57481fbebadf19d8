/*
 * Message source contract: events for data updates and game actions, a has-messages flag, and
 * getters for all messages or the next one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using SGS.Tools;
using RENNOTIA.Services;
using SGS.Services;

namespace RENNOTIA.Client.F88.IAM
{
	public interface IMessageModelData
	{
		event Action OnDataUpdated;
		event Action<RENNOTIA.Client.F88.Services.GameActionsService.eActionType, string> GameActionOccured;

		bool HasMessages { get; }
		
		List<Message> GetMessages();
		Message GetNextMessage();
	}
}
