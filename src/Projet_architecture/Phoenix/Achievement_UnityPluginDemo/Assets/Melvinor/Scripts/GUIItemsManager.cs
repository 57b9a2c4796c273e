using System.Collections.Generic;
using UnityEngine;

public enum eGUI_ITEMS_MANAGER_STATE
{
	ENTRY_ANIMATION,
	ACTIVE,
	EXIT_ANIMATION
}

// A screen of GUI items, shown and animated by its ScreenManager: its items take taps while it is
// ACTIVE. Tab buttons are items registered in order, to be shown, hidden or marked pressed by index.
public class GUIItemsManager : MonoBehaviour
{
	public eGUI_ITEMS_MANAGER_STATE meState;
	public ScreenManager _screenManager;
	private List<GUIItem> mItems = new List<GUIItem>();
	private List<GUIItem> mTabButtons = new List<GUIItem>();

	public void Init()
	{
		mItems.Clear();
		AddItems(transform);
	}

	void AddItems(Transform parent)
	{
		foreach (Transform child in parent)
		{
			GUIItem item = child.GetComponent<GUIItem>();
			if (item != null)
			{
				mItems.Add(item);
			}
			AddItems(child);
		}
	}

	public bool hasItem(GUIItem item)
	{
		return mItems.Contains(item);
	}

	public void setAsTabButton(string name)
	{
		mTabButtons.Add(mItems.Find(item => item.name == name));
	}

	public void setTabButtonVisible(int index, bool visible)
	{
		if (index < mTabButtons.Count)
		{
			mTabButtons[index].gameObject.SetActive(visible);
		}
	}

	public void setTabButtonActive(int index, bool active)
	{
		if (index < mTabButtons.Count)
		{
			mTabButtons[index].mbPressed = active;
		}
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}
}
