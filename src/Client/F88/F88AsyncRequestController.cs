/*
 * Narrows the inherited client to IF88Client, giving null when it isn't one.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public class F88AsyncRequestController : SGAsyncRequestItemsController
	{
		protected IF88Client Client
		{
			get { 
				return base.Client as IF88Client;
			}
		}
	}
}
