/*
 * Every two seconds, checks the mail data for new mail and shows or hides the building's alert
 * bubble through the inherited mark refresh coroutine.
 */
using UnityEngine;

public class Mail : CityBuilding
{
    public const int timeSpace = 2;
    float timer;

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= timeSpace)
        {
            if (DataManager.Instance.data_Mail.hasNewMail)
            {
                ShowAlert();
            }
            else
            {
                HideAlert();
            }

            // Keeps the leftover time so checks stay on a two-second rhythm.
            timer %= timeSpace;
        }
    }

    protected void ShowAlert()
    {
        isShowOtherBubble = true;
        StartCoroutine(RefreshMarkPoint());
    }

    protected void HideAlert()
    {
        isShowOtherBubble = false;
        StartCoroutine(RefreshMarkPoint());
    }

    public override void RefreshBuildingLevelUpBubble()
    {
        base.RefreshBuildingLevelUpBubble();
    }
}
