/*
 * Shows the hero cards on the country war battle screen as a fanned hand. UpdateCountryWarCard
 * reads the hero list from the country war controller and hides card objects that have no hero. It
 * points each remaining card at its hero's atlas and sprite from the hero table and lets the grid
 * place the cards. It then tweens each card in turn to its own tilt and height in the fan.
 */
using UnityEngine;
using System.Collections.Generic;
using soldaNia.mProject.gameServer.protos;

public class QHUICountryWarCard : UIBase
{
    public UIGrid uigrid;
    public GameObject[] heroCardList;

    public void UpdateCountryWarCard()
    {
        List<Kingdom_Hero_And_Loc> cardDataList = QHUICtr_CountryWar.Instacne.heroList;

        if (cardDataList == null)
        {
            return;
        }
        if (heroCardList == null)
        {
            return;
        }
        
        // There must be at least as many card objects as heroes, or the indexing below goes out of
        // range. Surplus objects are hidden from the end: 5 objects and 3 heroes hides indices 4
        // and 3.
        int disableCount = heroCardList.Length - cardDataList.Count;

        if (disableCount > 0)
        {
            for (int i = 0; i < disableCount; i++)
            {
                heroCardList[heroCardList.Length - (i + 1)].SetActive(false);
            }
        }
        for (int i = 0; i < cardDataList.Count; i++)
        {
            heroCardList[i].SetActive(true);
            UISprite cardSprite = heroCardList[i].transform.FindChild("SpriteCard").GetComponent<UISprite>();
            QH_Data_HeroBase heroData = TableManager.Instance.CheckTableHeroBase.GetElement(cardDataList[i].heroId);

            // The sprite object's name records the card path its atlas was loaded from, so the
            // atlas is fetched again only when the hero's path differs.
            if (cardSprite.gameObject.name != heroData.CardPath)
            {
                GameObject resource = ResourceManager.Instance.GetManualResource(heroData.CardPath, typeof(GameObject)) as GameObject;
                if (resource == null)
                {
                    LogManager.Instance.LogError("CardResourceError Name = ({0})", heroData.CardPath);
                    // A missing atlas ends the whole update here, so the rest of the cards, the
                    // grid reposition and all tweens are skipped.
                    return;
                }
                cardSprite.atlas = resource.GetComponent<UIAtlas>();
                cardSprite.gameObject.name = heroData.CardPath;
            }
            cardSprite.spriteName = heroData.CardName;
        }
        // The grid has to place the cards before the tween loop, because each card's target x is
        // read back from its local position.
        uigrid.repositionNow = true;
        uigrid.Reposition();

        // The parity of the count sets the centre. With an odd count the middle card tilts 0; with
        // an even count none does, e.g. 4 cards tilt 20, 10, -10, -20.
        int  addRotation  = cardDataList.Count % 2;
        int hostRotation = cardDataList.Count / 2 * 10;
        int hostpostion = cardDataList.Count / 2 * -50;


        for (int i = 0; i < cardDataList.Count; i++)
        {
            GameObject cardObj = heroCardList[i];
            int curRotation = hostRotation + i * -10;

            if (curRotation <= 0 && addRotation == 0)
            {
                curRotation = hostRotation + (i+1) * -10;
            }

            int curPostion = hostpostion + i * 50;
            // Past the middle the height is mirrored from the end so the fan falls again: 3 cards
            // end at y -50, 0, -50 and 4 cards at -100, -50, -50, -100.
            if (curPostion >= 0)
            {
                if (addRotation == 0)
                {
                    curPostion = hostpostion + (cardDataList.Count - i - 1) * 50;
                }
                else
                {
                    curPostion = hostpostion + (cardDataList.Count - i - 1) * 50;
                }
            }
            // Each card fades in, moves from the origin, untilts and shrinks from double size over
            // 0.3 s, starting 0.15 s after the previous card.
            TweenAlpha ta = UITweener.Begin<TweenAlpha>(cardObj, 0.3f);
            ta.from = 0.0f;
            ta.to = 1.0f;
            ta.delay = i * 0.15f;
            ta.PlayForward();

            TweenPosition tp = UITweener.Begin<TweenPosition>(cardObj, 0.3f);
            tp.from = Vector3.zero;
            tp.to = new Vector3(cardObj.transform.localPosition.x, curPostion, cardObj.transform.localPosition.z);
            tp.delay = i * 0.15f;
            tp.PlayForward();

            TweenRotation rp = UITweener.Begin<TweenRotation>(cardObj, 0.3f);
            rp.from = Vector3.zero;
            rp.to = new Vector3(0.0f, 0.0f, curRotation);
            rp.delay = i * 0.15f;
            rp.PlayForward();

            TweenScale ts = UITweener.Begin<TweenScale>(cardObj, 0.3f);
            ts.from = new Vector3(2.0f,2.0f,2.0f);
            ts.to = Vector3.one;
            ts.delay = i * 0.15f;
            ts.PlayForward();

        }
    }
    public void PlayAnimation() 
    { 

    }
}
