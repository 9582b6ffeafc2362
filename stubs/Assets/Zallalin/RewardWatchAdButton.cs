// Stand-in for the ads SDK's reward-video button: a plain stand-in.
using System;
using UnityEngine;

public class RewardWatchAdButton : MonoBehaviour
{
	public Action finishWatchAdAction;
	public Action<RewardWatchAdButton> availableActionButton;
	public bool adStateFlag = true;

	public void OnClick ()
	{
		if (adStateFlag && availableActionButton != null) availableActionButton (this);
	}
}
