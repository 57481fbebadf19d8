// Stand-in of the Unity engine: Behaviour, a component that can be enabled and disabled (OnEnable/OnDisable follow).
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
				{
					return;
				}
				m_Enabled = value;
				Engine.OnBehaviourEnabledChanged(this);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; }
		}
	}
}
