namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A group of buttons shown and made active together; Update and Draw pass on to the buttons
	/// only while the palette is active or visible.
	/// </summary>
	public class PhantomButtonPalette
	{
		protected bool m_bVisible;
		protected bool m_bActive;
		protected PhantomArrayList<PhantomButton> m_children = new PhantomArrayList<PhantomButton>();

		public PhantomButtonPalette()
		{
		}

		public void AddButton(PhantomButton button, bool bAddToFront = false)
		{
			if (bAddToFront)
			{
				m_children.PushFront(button);
			}
			else
			{
				m_children.PushBack(button);
			}
		}

		public void RemoveButton(PhantomButton button)
		{
			m_children.Remove(button);
		}

		public void SetActive(bool bActive)
		{
			m_bActive = bActive;
		}

		public bool GetActive()
		{
			return m_bActive;
		}

		public void SetVisible(bool bVisible)
		{
			m_bVisible = bVisible;
		}

		public bool GetVisible()
		{
			return m_bVisible;
		}

		public void Update()
		{
			if (!m_bActive)
			{
				return;
			}
			for (int i = 0; i < m_children.Size(); i++)
			{
				m_children[i].Update();
			}
		}

		public void Draw()
		{
			if (!m_bVisible)
			{
				return;
			}
			for (int i = 0; i < m_children.Size(); i++)
			{
				m_children[i].Draw();
			}
		}
	}
}
