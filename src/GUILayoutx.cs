using UnityEngine;

/// <summary>
/// Layout helpers for a vertical list of selectable items. They must be called from OnGUI on every
/// event. Each call returns the possibly changed selected index, and a double-click reports the
/// item's index through an optional callback. The string overloads wrap each item in GUIContent,
/// and the default style name "List Item" is looked up in the current GUI skin.
/// </summary>
public class GUILayoutx
{
	/// <summary>
	/// Receives the index of the item that was double-clicked.
	/// </summary>
	public delegate void DoubleClickCallback(int index);

	public static int SelectionList(int selected, GUIContent[] list)
	{
		return SelectionList(selected, list, "List Item", null);
	}

	public static int SelectionList(int selected, GUIContent[] list, GUIStyle elementStyle)
	{
		return SelectionList(selected, list, elementStyle, null);
	}

	public static int SelectionList(int selected, GUIContent[] list, DoubleClickCallback callback)
	{
		return SelectionList(selected, list, "List Item", callback);
	}

	/// <summary>
	/// Walks all items and handles at most one event action per item. A mouse-down selects the
	/// item, a mouse-up with a click count of 2 calls the callback, and a repaint draws the item.
	/// If no click lands on an item, selected is returned unchanged, and an index outside the list
	/// simply highlights nothing.
	/// </summary>
	public static int SelectionList(int selected, GUIContent[] list, GUIStyle elementStyle, DoubleClickCallback callback)
	{
		for (int i = 0; i < list.Length; i++)
		{
			// A rect is reserved for every item on every event type, so that the layout and
			// repaint passes line up item by item.
			Rect elementRect = GUILayoutUtility.GetRect(list[i], elementStyle);
			bool hover = elementRect.Contains(Event.current.mousePosition);

			// The second press of a double-click also lands here and reselects the same index; the
			// callback fires on the following mouse-up.
			if (hover && Event.current.type == EventType.MouseDown)
			{
				selected = i;
				Event.current.Use();
			}
			else if (hover && callback != null && Event.current.type == EventType.MouseUp && Event.current.clickCount == 2)
			{
				callback(i);
				Event.current.Use();
			}
			else if (Event.current.type == EventType.Repaint)
			{
				// Draws the item with hover from the mouse position and "on" when it is the
				// selected index; the active and keyboard-focus states are never shown.
				elementStyle.Draw(elementRect, list[i], hover, false, i == selected, false);
			}
		}

		return selected;
	}

	public static int SelectionList(int selected, string[] list)
	{
		return SelectionList(selected, list, "List Item", null);
	}

	public static int SelectionList(int selected, string[] list, GUIStyle elementStyle)
	{
		return SelectionList(selected, list, elementStyle, null);
	}

	public static int SelectionList(int selected, string[] list, DoubleClickCallback callback)
	{
		return SelectionList(selected, list, "List Item", callback);
	}

	/// <summary>
	/// Same logic as the GUIContent version, creating GUIContent from each string for the layout
	/// measurement.
	/// </summary>
	public static int SelectionList(int selected, string[] list, GUIStyle elementStyle, DoubleClickCallback callback)
	{
		for (int i = 0; i < list.Length; i++)
		{
			Rect elementRect = GUILayoutUtility.GetRect(new GUIContent(list[i]), elementStyle);
			bool hover = elementRect.Contains(Event.current.mousePosition);

			if (hover && Event.current.type == EventType.MouseDown)
			{
				selected = i;
				Event.current.Use();
			}
			else if (hover && callback != null && Event.current.type == EventType.MouseUp && Event.current.clickCount == 2)
			{
				callback(i);
				Event.current.Use();
			}
			else if (Event.current.type == EventType.Repaint)
			{
				elementStyle.Draw(elementRect, list[i], hover, false, i == selected, false);
			}
		}

		return selected;
	}
}
