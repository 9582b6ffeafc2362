/*
 * Connects a reward-ad button to the save flow. Clicking the button requests a rewarded video from
 * the SDK. Finishing the video resets the car and closes the save panel, the same as a cash save.
 */
using UnityEngine;

public class WatchAdToSave : MonoBehaviour
{
    public RewardWatchAdButton saveButton;
	// Use this for initialization
	void Start () {
        if (saveButton != null)
        {
            saveButton.finishWatchAdAction = SuccessSave;
            saveButton.availableActionButton = OnClickWatchVideo;
        }
    }

    public void SuccessSave()
    {
        
        CarParkGameRule.single.resetCar();
        SaveMePanel._instace.SaveHide();
    }

     void OnClickWatchVideo(RewardWatchAdButton target)
    {

        ZallalinSDK.Instance().WatchRewardUnityVideoAd(target);

    }
    // Update is called once per frame
    void Update () {
		
	}
}
