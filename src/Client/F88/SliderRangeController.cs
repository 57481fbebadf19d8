/*
 * Maps a 0 to 1 Value onto the Slider between MinRange and MaxRange, also in the editor: MinRange
 * 10, MaxRange 20 and Value 0.25 set 12.5.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	[ExecuteInEditMode]
	public class SliderRangeController : F88MonoBehaviour
	{
		public float MinRange;
		public float MaxRange = 1;

		[Range(0,1)]
		public float Value;
		private Slider m_Slider;
		private float m_CurrentValue;

		protected virtual void Start()
		{
			m_Slider = GetComponent<Slider>();
			m_CurrentValue = Value;
		}

		public void Update()
		{
			// Only changes are pushed, so the Value read in Start reaches the slider only once
			// Value changes.
			if(Value == m_CurrentValue)
			{
				return;	
			}
			
			m_CurrentValue = Value;
			m_Slider.value = Mathf.Lerp(MinRange, MaxRange, m_CurrentValue);
		}
	}
}
