/*
 * Layout contracts: a model holding widgets grouped by side with a layout config and add and
 * remove calls, a view set up from that same grouping, and widgets ordered by an int and a
 * DateTime priority.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SGS.Tools;
using RENNOTIA.Client.F88.Services;

namespace RENNOTIA.Client.F88
{
	public interface IF88LayoutModel
	{
		IF88Client Client { get; }
		Dictionary<eLayoutSide, List<F88PrioritizedWidget>> LayoutObjects { get; }
		F88LayoutConfig Layout { get; set; }
		void AddWidget(F88PrioritizedWidget widgetToAdd);
		void RemoveWidget(F88PrioritizedWidget widgetRemove);
	}

	public interface IF88LayoutView
	{
		void Setup(Dictionary<eLayoutSide, List<F88PrioritizedWidget>> layoutObjects);
		void DestroySelf();
	}

	public enum eLayoutSide
	{
		Left,
		Right,
		Bottom,
		Top
	}

	public interface IF88PrioritizedWidget
	{
		string ObjectName { get; set;}
		int Priority { get; set; }
		DateTime DateTimePriority { get; set; }
	}
}
