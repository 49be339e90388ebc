// Stands in for NGUI's widgets: UIRect, UIWidget, UISprite, UILabel, UITexture, UIPanel, UIRoot, UIAtlas, UIFont, UISpriteData, UISpriteAnimation.
// No drawing: each widget keeps its state (text, spriteName, color, alpha, depth, size, enabled) for the code and the host to read.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public Camera anchorCamera;

	public UIRect parent
	{
		get { return transform.parent == null ? null : NGUITools.FindInParents<UIRect>(transform.parent.gameObject); }
	}

	public abstract float alpha { get; set; }

	protected virtual void OnEnable() { OnInit(); }
	protected virtual void OnInit() { }
	protected virtual void OnUpdate() { }
	protected virtual void Update() { OnUpdate(); }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public delegate bool HitCheck(Vector3 worldPos);

	protected Color mColor = Color.white;
	protected int mWidth = 100;
	protected int mHeight = 100;
	protected int mDepth;
	public HitCheck hitCheck;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public virtual int width { get { return mWidth; } set { mWidth = Math.Max(0, value); } }
	public virtual int height { get { return mHeight; } set { mHeight = Math.Max(0, value); } }
	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }
	public virtual Material material { get; set; }
	public virtual Texture mainTexture { get; set; }
	public virtual Shader shader { get; set; }

	public void SetDimensions(int w, int h) { width = w; height = h; }
	/// <summary>
	/// An empty body here; NGUI's UIWidget.MakePixelPerfect also adjusts the widget transform's
	/// position and scale, which nothing in this stub does.
	/// </summary>
	public virtual void MakePixelPerfect() { }
}

public class UISpriteData
{
	public string name = "Sprite";
	public int width, height;
	public int paddingLeft, paddingRight, paddingTop, paddingBottom;
}

public class UIAtlas : MonoBehaviour
{
	// Art is a blank placeholder: a sprite the list does not hold is added at this size when first asked for.
	const int PlaceholderSize = 100;

	public Material spriteMaterial;
	public List<UISpriteData> spriteList = new List<UISpriteData>();
	public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }

	/// <summary>
	/// NGUI's GetSprite gives null for a name the atlas lacks. Here any non-empty unknown name gets
	/// a new entry that stays in spriteList, so a null check after this call catches only a null or
	/// empty name.
	/// </summary>
	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData s in spriteList) if (s != null && s.name == name) return s;
		UISpriteData blank = new UISpriteData { name = name, width = PlaceholderSize, height = PlaceholderSize };
		spriteList.Add(blank);
		return blank;
	}
}

public class UIFont : MonoBehaviour
{
	public Material material;
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

	UIAtlas mAtlas;
	string mSpriteName;
	public Type type = Type.Simple;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
	public UISpriteData GetAtlasSprite() { return mAtlas == null ? null : mAtlas.GetSprite(mSpriteName); }
	public override Material material { get { return mAtlas != null ? mAtlas.spriteMaterial : null; } set { } }

	public override void MakePixelPerfect()
	{
		UISpriteData sp = GetAtlasSprite();
		if (sp == null || type == Type.Sliced || type == Type.Tiled) return;
		width = sp.width + sp.paddingLeft + sp.paddingRight;
		height = sp.height + sp.paddingTop + sp.paddingBottom;
	}
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }

	static readonly Regex urlTag = new Regex(@"\[url=([^\]]*)\]", RegexOptions.IgnoreCase);

	string mText = "";
	public int fontSize = 16;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);

	public string text { get { return mText; } set { mText = value ?? ""; } }

	// No glyph layout here: a label's link is the first [url=...] it holds, wherever it was touched.
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		Match m = urlTag.Match(mText);
		return m.Success ? m.Groups[1].Value : null;
	}
	public string GetUrlAtPosition(Vector2 localPos) { return GetUrlAtPosition((Vector3)localPos); }
}

public class UITexture : UIWidget
{
	Texture mTexture;
	Material mMat;
	Shader mShader;

	public override Texture mainTexture { get { return mTexture ?? (mMat != null ? mMat.mainTexture : null); } set { mTexture = value; } }
	public override Material material { get { return mMat; } set { mMat = value; } }
	public override Shader shader { get { return mShader ?? (mMat != null ? mMat.shader : null); } set { mShader = value; } }

	public override void MakePixelPerfect()
	{
		Texture t = mainTexture;
		if (t == null) return;
		width = t.width;
		height = t.height;
	}
}

public class UIPanel : UIRect
{
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }

	float mAlpha = 1f;
	int mDepth;
	public Clipping clipping = Clipping.None;
	public Vector2 clipOffset;
	public Vector4 baseClipRegion;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public float width { get { return GetViewSize().x; } }
	public float height { get { return GetViewSize().y; } }

	public Vector2 GetViewSize()
	{
		if (clipping != Clipping.None) return new Vector2(baseClipRegion.z, baseClipRegion.w);
		UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
		float adjust = root != null ? root.pixelSizeAdjustment : 1f;
		return new Vector2(Screen.width * adjust, Screen.height * adjust);
	}

	public Vector4 finalClipRegion
	{
		get
		{
			Vector2 size = GetViewSize();
			if (clipping == Clipping.None) return new Vector4(0f, 0f, size.x, size.y);
			return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, size.x, size.y);
		}
	}

	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		Vector4 cr = finalClipRegion;
		Vector2 minArea = new Vector2(cr.x - cr.z * 0.5f, cr.y - cr.w * 0.5f);
		Vector2 maxArea = new Vector2(cr.x + cr.z * 0.5f, cr.y + cr.w * 0.5f);
		float contentX = max.x - min.x, contentY = max.y - min.y;
		if (contentX > maxArea.x - minArea.x) { float d = contentX - (maxArea.x - minArea.x); minArea.x -= d; maxArea.x += d; }
		if (contentY > maxArea.y - minArea.y) { float d = contentY - (maxArea.y - minArea.y); minArea.y -= d; maxArea.y += d; }
		Vector3 offset = Vector3.zero;
		if (min.x < minArea.x) offset.x += minArea.x - min.x;
		if (max.x > maxArea.x) offset.x -= max.x - maxArea.x;
		if (min.y < minArea.y) offset.y += minArea.y - min.y;
		if (max.y > maxArea.y) offset.y -= max.y - maxArea.y;
		return offset;
	}
}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }

	public Scaling scalingStyle = Scaling.FixedSize;
	public int manualWidth = 1280;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	public int activeHeight { get { return scalingStyle == Scaling.PixelPerfect ? Mathf.Clamp(Screen.height, minimumHeight, maximumHeight) : manualHeight; } }
	public float pixelSizeAdjustment { get { return (float)activeHeight / Mathf.Max(1, Screen.height); } }
}

public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	bool mActive = true;

	public bool isPlaying { get { return enabled && mActive; } }
	public void Play() { mActive = true; }
}
