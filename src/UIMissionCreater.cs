/*
 * Fills one app bar with its mission rows and resizes the bar to fit them. CreateMission first
 * sets spacing, start anchor and base size from the orientation. It then reuses the existing
 * mission object for the first mission and clones it for each further one, stacking the clones
 * downward.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMissionCreater : MonoBehaviour
{
    [SerializeField]
    RectTransform appRect;
    [SerializeField]
    GameObject mission;

    [SerializeField]
    float firstAnchorPosX = 0;
    [SerializeField]
    float position_offset = 100f;
    [SerializeField]
    float firstAnchorPosY = -230f;

    [SerializeField]
    float firstHeight = 300f;
    [SerializeField]
    float firstWidth = 600f;

    public void CreateMission(int amount,  List<MissionInfo> missionInfos, Orientation ori)
    {
        FixIndexByOrientation(ori);

        // missionInfos needs at least amount entries and at least one in any case, since index 0
        // is read even when amount is 0.
        mission.GetComponent<MissionHandler>().UpdateInfoOfMission(missionInfos[0]);

        for (int i = 1; i < amount; i++)
        {
            GameObject go = Instantiate(mission);
            go.GetComponent<RectTransform>().parent = appRect;
            go.transform.localScale = Vector3.one;
            // Clone i sits position_offset·i below the first anchor; vertically, with offset 100,
            // the clones land at y -330, -430 and so on.
            go.GetComponent<RectTransform>().anchoredPosition = new Vector2(firstAnchorPosX, firstAnchorPosY - (position_offset * i));
            go.GetComponent<MissionHandler>().UpdateInfoOfMission(missionInfos[i]);
        }
        // Vertical with 3 missions gives a height of 300 + 100·2 = 500 and a width of 600;
        // horizontal gives a height of 100 + 90·(amount − 1) and a width of 0.
        float newHeight = firstHeight + (position_offset * (amount - 1));
        appRect.sizeDelta = new Vector2(firstWidth, newHeight);
    }  

    /// <summary>
    /// These assignments replace any Inspector values for the fields each time CreateMission runs.
    /// </summary>
    void FixIndexByOrientation(Orientation ori)
    {
        if (ori == Orientation.Vertical)
        {
            position_offset = 100;
            firstAnchorPosY = -230;
            firstAnchorPosX = 0;

            firstHeight = 300;
            firstWidth = 600;
        }
        else
        {
            position_offset = 90;
            firstAnchorPosY = -40;
            firstAnchorPosX = 190;

            firstHeight = 100;
            firstWidth = 0;
        }
      
    }
}
