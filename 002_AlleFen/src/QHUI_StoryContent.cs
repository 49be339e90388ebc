/*
 * Drives one dialogue panel: it shows a portrait, speaker name and text, and types the text out
 * through a typewriter effect on the content label. SetData fills the panel and restarts typing;
 * UpdateWriter lets the caller complete the typing on one call and learn it is done on the next.
 */
using UnityEngine;
using AlleFen;

public class QHUI_StoryContent : UIBase
{
    public delegate void StoryEvent(int id);
    public StoryEvent finishEvent;

    public UIWidget spriteHeadRoot;
    public UISprite spriteHead;
    public UILabel labelName;
    public UILabel labelContent;

    public int direction;

    public QH_UITypewriterEffect mWriterEffect;

    protected bool isInitialized  = false;
	
    public override void OnStart()
    {
        if (!isInitialized)
        {
            Initialize();
        }

        base.OnStart();
    }

    /// <summary>
    /// Runs once from OnStart or SetData, whichever comes first; it finds the typewriter and
    /// finishes it so the empty label shows no typing.
    /// </summary>
    protected void Initialize()
    {
        if (labelContent != null)
        {
            labelContent.text = string.Empty;

            mWriterEffect = labelContent.GetComponent<QH_UITypewriterEffect>();
            mWriterEffect.Finish();
        }

        isInitialized = true;
    }

    public void SetData(string head, string name, string content)
    {
        if (!isInitialized)
        {
            Initialize();
        }


        if(spriteHead!=null)
        {
            spriteHead.spriteName = head;
            // Sizes the portrait to its sprite; for direction 1 or 2 the position is then reset to
            // zero, other values leave it where it is.
            spriteHead.MakePixelPerfect();

            float rw = spriteHeadRoot.width;
            float rh = spriteHeadRoot.height;

            float hw = spriteHead.width;
            float hh = spriteHead.height;

            if(direction==1)
            {
                // 先把位置重置
                spriteHead.transform.localPosition = Vector3.zero;
            }
            else if(direction==2)
            {
                // 先把位置重置
                spriteHead.transform.localPosition = Vector3.zero;
            }
        }

        if (labelName != null)
        {
            labelName.text = name;
        }

        if (labelContent != null)
        {
            labelContent.text = content;
        }

        // Restarts typing from the start; CloseAll also reaches here with empty strings.
        mWriterEffect.ResetToBeginning();
    }

    /// <summary>
    /// Returns false after completing text still being typed, and true once the text is fully
    /// shown.
    /// </summary>
    public bool UpdateWriter()
    {
        if (mWriterEffect.isActive)
        {
            mWriterEffect.Finish();
            return false;
        }
        else
        {
            return true;
        }
    }
}
