/// <summary>
/// A sprite with a second, grey atlas: useGray draws the same sprite name from atlas2.
/// </summary>
public class UISpriteEx : UISprite
{
    public UIAtlas atlas2;
    protected UIAtlas mNormalAtlas;
    protected bool mUseGray;

    public bool useGray
    {
        get { return mUseGray; }
        set
        {
            if (mUseGray == value)
            {
                return;
            }
            mUseGray = value;
            string sprite = spriteName;
            if (value)
            {
                mNormalAtlas = atlas;
                if (atlas2 != null)
                {
                    atlas = atlas2;
                }
            }
            else if (mNormalAtlas != null)
            {
                atlas = mNormalAtlas;
            }
            spriteName = sprite;
        }
    }
}
