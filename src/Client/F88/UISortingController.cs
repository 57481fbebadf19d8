/*
 * Swaps an Image's material between a default and a sorted one. SetMaterials must run first, or
 * SetSorting assigns null. Pair is a small mutable holder of two values.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	public class UISortingController : F88MonoBehaviour
	{
		private Image _image;
		private Material _defaultMaterial;
		private Material _sortedMaterial;
		
		protected void Awake()
		{
			_image = GetComponent<Image>();
		}
		
		public void SetSorting(bool on)
		{
			_image.material = (on) ? _sortedMaterial : _defaultMaterial;
		}

		public void SetMaterials(Material defaultMaterial, Material sortedMaterial)
		{
			_defaultMaterial = defaultMaterial;
			_sortedMaterial = sortedMaterial;
		}
	}
	public class Pair<T, U> 
	{
		public Pair(T first, U second) 
		{
			this.First = first;
			this.Second = second;
		}

		public T First { get; set; }
		public U Second { get; set; }
	};
}
