using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Groups buttons, updates and draws them together, and pulses the enabled ones after 750 ms
	/// without hover to prompt the player.
	/// </summary>
	public class HydraPhantomButtonPalette
	{
		#region VARIABLES
		
		protected bool m_bVisible;	// for the palette
		protected bool m_bActive;	// for the palette
		protected bool m_bFlashesForPrompt;
		protected bool m_bFlashingMouseOversForPrompt;
		protected float m_fPromptFadeInOutTime;
		protected float m_fLastChildMouseOverTime;

		protected PhantomArrayList<HydraPhantomButton> m_children = null;
		#endregion
		
		#region PUBLIC METHODS
		
		public HydraPhantomButtonPalette()
		{
			m_bVisible = false;
			m_bActive = false;
			m_bFlashesForPrompt = false;
			m_bFlashingMouseOversForPrompt = false;
			m_fPromptFadeInOutTime = 500f;
			m_fLastChildMouseOverTime = PhantomUtil.PhantomGetTimeMS();

			m_children = new PhantomArrayList<HydraPhantomButton>();
			m_children.Clear();
		}
		
		public void AddButton(HydraPhantomButton pChild, bool bAddToFront = false)
		{
			if(bAddToFront == true)
			{
				m_children.PushFront(pChild);
			}
			else
			{
				m_children.PushBack(pChild);
			}
		}
	
		public void RemoveButton(HydraPhantomButton pChild)
		{
			m_children.Remove(pChild);
		}

		public void SetChildButtonEventHandler(int iChildID, HydraPhantomButton.HandleButtonEvent handler)
		{
			m_children.At(iChildID).buttonEventHandler = handler;
		}

		public void SetChildActive(int pChild, bool bActive)
		{
			m_children[pChild].SetEnabled(bActive);
		}

		public bool GetChildActive(int iChildID)
		{
			return m_children.At(iChildID).GetEnabled();
		}

		public void RemoveAllChildren()
		{
			for(int i = m_children.Size()-1; i >= 0; i--)
			{
				m_children.Remove(m_children[i]);
			}
		}
	
		public void Draw(RenderTransform transform = null)
		{
			for(int i=0;i<m_children.Size();i++)
			{
				// Visibility is checked per child, so an invisible palette draws nothing.
				if(m_bVisible)
				{
					m_children[i].Draw(transform);
				}
			}
		}
		
		public void Update()
		{
			if (m_bActive)
			{
				for(int i=0;i<m_children.Size();i++)
				{
					// Children update only while active, so inactive palettes keep stale hover
					// state until updated again.
					m_children[i].Update();
				}
			}
			
			// If we're set to flash for a prompt, then update that first (before we activate/deactivate flashing)
			if (m_bFlashesForPrompt && m_bActive)
			{
				// If we're currently flashing "prompting" and the mouse gets in, stop flashing
				if (m_bFlashingMouseOversForPrompt)
				{
					if (IsAChildMousedOver())
					{
						StopFlashing();
					}
				}
				else
				{
					if(m_bVisible)
					{
						// If we're not currently flashing, the mouse isn't over anything, then we need to start flashing
						// only after an amount of time
						if (!IsAChildMousedOver())
						{
							// Idle threshold in ms: no child hovered for more than 750 ms starts
							// the prompt flash.
							if (PhantomUtil.PhantomGetTimeMS() - m_fLastChildMouseOverTime > 750.0f)
							{
								StartFlashing();
							}
						}
						else
						{
							// Any hover keeps resetting the idle clock, delaying the prompt.
							m_fLastChildMouseOverTime = PhantomUtil.PhantomGetTimeMS();
						}
					}
				}			
			}
			else if(m_bFlashesForPrompt && !m_bActive && m_bFlashingMouseOversForPrompt)
			{
				// Deactivating a flashing palette stops its buttons flashing.
				StopFlashing();
			}
		}
		
		public void SetFlashesForPrompt(bool bFlashes, float fFadeInOutTime)
		{
			m_bFlashesForPrompt = bFlashes;
			m_fPromptFadeInOutTime = fFadeInOutTime;
			// if we're starting the flashing, then we'll count this time as the last time a rect was moused over
			if (bFlashes)
			{
				m_fLastChildMouseOverTime = PhantomUtil.PhantomGetTimeMS();
			}
			else
			{
				// If we're stopping the flashing, then we'll make sure we're not flashing for the prompt
				m_bFlashingMouseOversForPrompt = false;
				for(int i=0;i<m_children.Size();i++)
				{
					// Hidden palettes and disabled buttons are stopped too, so none keeps flashing.
					m_children[i].SetButtonFlashing(m_bFlashingMouseOversForPrompt, m_fPromptFadeInOutTime);
				}
			}
		}
		
		public void StartFlashing()
		{
			m_bFlashingMouseOversForPrompt = true;
			for(int i=0;i<m_children.Size();i++)
			{
				// Visibility is ignored, so hidden palettes can start flashing their enabled
				// buttons.
				if (m_children[i].GetEnabled())
				{
					m_children[i].SetButtonFlashing(m_bFlashingMouseOversForPrompt, m_fPromptFadeInOutTime);
				}
			}	
		}
		
		public void StopFlashing()
		{
			m_bFlashingMouseOversForPrompt = false;
			for(int i=0;i<m_children.Size();i++)
			{
				m_children[i].SetButtonFlashing(m_bFlashingMouseOversForPrompt, m_fPromptFadeInOutTime);
			}
			// Restart the idle clock so the next prompt waits another full 750 ms.
			m_fLastChildMouseOverTime = PhantomUtil.PhantomGetTimeMS();
		}
		
		public bool IsAChildMousedOver()
		{
			int i;
			bool bFound = false;
			// Stops at the first match; an invisible palette always reports false.
			for(i=0;!bFound && i<m_children.Size();i++)
			{
				if (m_bVisible && m_children[i].IsBeingMousedOver())
				{
					bFound = true;
				}
			}
			return bFound;
		}
		
		public bool IsAChildBeingClicked()
		{
			int i;
			bool bFound = false;
			for(i=0;!bFound && i<m_children.Size();i++)
			{
				if (m_bVisible && m_children[i].IsBeingClicked())
				{
					bFound = true;
				}
			}
			return bFound;
		}

		public void ResetButtons()
		{
			for(int i=0;i<m_children.Size();i++)
			{
				m_children[i].ResetButton();
			}
		}

		public void SetFadeLevel(float fVal)
		{
			for(int i=0;i<m_children.Size();i++)
			{
				m_children[i].SetFadeLevel(fVal);
			}
		}

		public void SetActive(bool isActive)
		{
			m_bActive = isActive;
		}

		public bool GetActive()
		{
			return m_bActive;
		}

		public void SetVisible(bool isVisible)
		{
			m_bVisible = isVisible;
		}

		public bool GetVisible()
		{
			return m_bVisible;
		}

		public void SetAllChildrenActive(bool bActive)
		{
			int i=0;
			for(i=0;i<m_children.Size();i++)
			{
				SetChildActive(i, bActive);
			}
		}

		#endregion

		public int GetNumberOfChildren()
		{
			return m_children.Size();
		}

		public HydraPhantomButton GetChild(int iChildID)
		{
			return m_children.At(iChildID);
		}
	} // class HydraPhantomButtonPalette
} // namespace RENNOTIA.Foundation.Slot
