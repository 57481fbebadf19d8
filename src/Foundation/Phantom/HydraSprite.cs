using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// An asset (texture, composition, particles …) placed on screen, with a queue of timed
	/// actions (start, stop, fade) that run as the game clock passes their start times.
	/// </summary>
	public class HydraSprite
	{
		private readonly IAsset m_Asset;
		private readonly HydraSpriteActionQueue m_ActionQueue = new HydraSpriteActionQueue();
		private PhantomPoint m_MidPosition;
		private readonly RenderTransform m_RenderTransform = new RenderTransform();
		private bool m_bVisible = true;

		public HydraSprite(IAsset asset, PhantomPoint midPosition, float fScale)
		{
			m_Asset = asset;
			m_MidPosition = midPosition;
			m_RenderTransform.globalScale = fScale;
		}

		public IAsset Asset { get { return m_Asset; } }

		public HydraSpriteActionQueue ActionQueue { get { return m_ActionQueue; } }

		public RenderTransform RenderTransform { get { return m_RenderTransform; } }

		public PhantomPoint MidPosition
		{
			get { return m_MidPosition; }
			set { m_MidPosition = value; }
		}

		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		public float FadeLevel
		{
			get { return m_RenderTransform.color.a; }
			set { m_RenderTransform.color.a = value; }
		}

		/// <summary>
		/// Runs the actions that are due, then updates the asset where the sprite is.
		/// </summary>
		public void Update()
		{
			m_ActionQueue.Update(this, PhantomUtil.PhantomGetTimeMS());
			if (m_Asset != null)
			{
				m_Asset.UpdateAsset(m_MidPosition.x, m_MidPosition.y);
			}
		}

		/// <summary>
		/// Drops the queued actions and releases the asset before the sprite is thrown away.
		/// </summary>
		public void PrepareDestroy()
		{
			m_ActionQueue.ClearAllActions();
			if (m_Asset != null)
			{
				m_Asset.StopAnimating();
				m_Asset.ReleaseAsset();
			}
		}

		public void Draw()
		{
			if (m_bVisible && m_Asset != null && m_RenderTransform.color.a > 0.0f)
			{
				m_Asset.DrawAsset(m_MidPosition.x, m_MidPosition.y, m_RenderTransform);
			}
		}
	}

	/// <summary>
	/// The timed actions of a HydraSprite, run in start-time order.
	/// </summary>
	public class HydraSpriteActionQueue
	{
		private readonly List<HydraSpriteQueueEntry> m_Actions = new List<HydraSpriteQueueEntry>();

		public void AddAction(HydraSpriteQueueEntry action)
		{
			if (action != null)
			{
				m_Actions.Add(action);
			}
		}

		public void ClearAllActions()
		{
			m_Actions.Clear();
		}

		public int Count { get { return m_Actions.Count; } }

		/// <summary>
		/// Applies every action whose start time has come; finished ones leave the queue.
		/// </summary>
		public void Update(HydraSprite sprite, float fNowMS)
		{
			for (int i = 0; i < m_Actions.Count; i++)
			{
				HydraSpriteQueueEntry action = m_Actions[i];
				if (fNowMS < action.StartTime)
				{
					continue;
				}
				if (action.Apply(sprite, fNowMS))
				{
					m_Actions.RemoveAt(i);
					i--;
				}
			}
		}
	}

	/// <summary>
	/// One timed action of a HydraSprite.
	/// </summary>
	public abstract class HydraSpriteQueueEntry
	{
		protected HydraSpriteQueueEntry(float fStartTime)
		{
			StartTime = fStartTime;
		}

		public float StartTime { get; private set; }

		/// <summary>
		/// Applies the action at time fNowMS (never before StartTime); true when it is done.
		/// </summary>
		public abstract bool Apply(HydraSprite sprite, float fNowMS);
	}

	public class HydraSpriteQueueStart : HydraSpriteQueueEntry
	{
		public HydraSpriteQueueStart(float fStartTime) : base(fStartTime)
		{
		}

		public override bool Apply(HydraSprite sprite, float fNowMS)
		{
			if (sprite.Asset != null)
			{
				sprite.Asset.StartAnimating();
			}
			return true;
		}
	}

	public class HydraSpriteQueueStop : HydraSpriteQueueEntry
	{
		public HydraSpriteQueueStop(float fStartTime) : base(fStartTime)
		{
		}

		public override bool Apply(HydraSprite sprite, float fNowMS)
		{
			if (sprite.Asset != null)
			{
				sprite.Asset.StopAnimating();
			}
			return true;
		}
	}

	public class HydraSpriteQueueFade : HydraSpriteQueueEntry
	{
		private readonly float m_fStartFade;
		private readonly float m_fEndFade;
		private readonly float m_fDuration;

		public HydraSpriteQueueFade(float fStartTime, float fStartFade, float fEndFade, float fDuration) : base(fStartTime)
		{
			m_fStartFade = fStartFade;
			m_fEndFade = fEndFade;
			m_fDuration = fDuration;
		}

		public override bool Apply(HydraSprite sprite, float fNowMS)
		{
			float t = m_fDuration > 0.0f ? (fNowMS - StartTime) / m_fDuration : 1.0f;
			if (t >= 1.0f)
			{
				sprite.FadeLevel = m_fEndFade;
				return true;
			}
			sprite.FadeLevel = m_fStartFade + (m_fEndFade - m_fStartFade) * t;
			return false;
		}
	}
}
