/*
 * Shows one named context GameObject from a serialized list and hides all the others.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public class UIContextSwitcher: F88MonoBehaviour 
	{
		[Serializable]
		public struct UIContext
		{
			public string Name;

			public GameObject GameObject;

			public override bool Equals(object obj)
			{
				if (!(obj is UIContext))
				{
					return false;
				}

				var context = (UIContext)obj;

				if (Name != context.Name)
				{
					return false;
				}

				if (GameObject != context.GameObject)
				{
					return false;
				}

				return true;
			}
		}

		[SerializeField]
		private List<UIContext> _contexts;

		private UIContext _activeContext;

		public void SwitchContext(string newContext)
		{
			// _activeContext starts as the default struct with a null Name, so a null request
			// returns here; an unknown name hides every context and leaves _activeContext
			// unchanged.
			if (newContext == _activeContext.Name)
			{
				return;
			}

			foreach (var context in _contexts)
			{
				// If several entries share the name, all are shown and the last one becomes
				// active.
				if (context.Name == newContext)
				{
					context.GameObject.SetActive(true);
					_activeContext = context;
				}
				else
				{
					context.GameObject.SetActive(false);
				}
			}
		}
	}
}
