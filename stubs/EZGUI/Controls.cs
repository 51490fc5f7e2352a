// Small working replacement for the EZ GUI library's controls: buttons, state toggle buttons with
// value-changed delegates, panels with transitions that end at once, and the panel manager.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public interface IUIObject
{
}

public delegate void EZValueChangedDelegate(IUIObject obj);

public class UIButton : SpriteBase, IUIObject
{
}

/// <summary>
/// States 0 "Available", 1 "Active" and 2 "Disabled". Only a tap calls the value-changed delegates.
/// </summary>
public class UIStateToggleBtn : SpriteBase, IUIObject
{
	static readonly string[] stateNames = { "Available", "Active", "Disabled" };

	public bool controlIsEnabled = true;

	int state;
	EZValueChangedDelegate changeDelegate;

	public string StateName { get { return stateNames[state]; } }

	public void SetToggleState(string stateName)
	{
		state = Array.IndexOf(stateNames, stateName);
	}

	public void SetToggleState(int s)
	{
		state = s;
	}

	public void SetState(int s)
	{
		state = s;
	}

	public void AddValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate += del;
	}

	/// <summary>
	/// A tap by the player: an enabled button goes from Active to Available or else to Active, then
	/// tells its delegates.
	/// </summary>
	public void Tap()
	{
		if (controlIsEnabled)
		{
			state = state == 1 ? 0 : 1;
			if (changeDelegate != null)
			{
				changeDelegate(this);
			}
		}
	}
}

public class EZTransition
{
	public delegate void OnTransitionEndDelegate(EZTransition transition);

	OnTransitionEndDelegate endDelegate;

	public void AddTransitionEndDelegate(OnTransitionEndDelegate del)
	{
		endDelegate += del;
	}

	internal void End()
	{
		if (endDelegate != null)
		{
			endDelegate(this);
		}
	}
}

public class UIPanel : MonoBehaviour
{
	Dictionary<string, EZTransition> transitions;

	public EZTransition GetTransition(string transName)
	{
		if (transitions == null)
		{
			transitions = new Dictionary<string, EZTransition>();
		}
		if (!transitions.ContainsKey(transName))
		{
			transitions[transName] = new EZTransition();
		}
		return transitions[transName];
	}

	/// <summary>Nothing is animated, so the transition ends at once.</summary>
	public void StartTransition(string transName)
	{
		GetTransition(transName).End();
	}
}

/// <summary>
/// Its panels are its child UIPanels; the first is current until another is brought in.
/// </summary>
public class UIPanelManager : MonoBehaviour
{
	UIPanel currentPanel;
	bool chosen;

	public UIPanel CurrentPanel
	{
		get
		{
			if (!chosen)
			{
				chosen = true;
				currentPanel = Panels().FirstOrDefault();
			}
			return currentPanel;
		}
	}

	public void BringIn(string panelName)
	{
		chosen = true;
		currentPanel = Panels().First(p => p.name == panelName);
	}

	public void Dismiss()
	{
		chosen = true;
		currentPanel = null;
	}

	public void DismissImmediate()
	{
		Dismiss();
	}

	IEnumerable<UIPanel> Panels()
	{
		return GetComponentsInChildren<UIPanel>().Where(p => p.gameObject != gameObject);
	}
}
