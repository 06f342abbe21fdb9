// Small working replacement for the UIToolkit UI library, which can't be had here: only the members
// that the menu calls. It positions widgets for real (screen pixels from the top-left, y downwards)
// and keeps them for the host to show and touch, but loads no textures and draws nothing: every
// sprite frame is 100 x 100.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UIxAnchor { Left, Right, Center }
public enum UIyAnchor { Top, Bottom, Center }
public enum UITextAlignMode { Left, Center, Right }

public struct UIAnchorInfo
{
	public UIxAnchor	OriginUIxAnchor, ParentUIxAnchor, UIxAnchor;
	public UIyAnchor	OriginUIyAnchor, ParentUIyAnchor, UIyAnchor;
}

/// <summary>
/// Base of every widget. The position is relative to parentUIObject when there is one, and the
/// position* methods place the anchor point within the parent's frame, else within the screen.
/// </summary>
public class UIObject
{
	public Vector3		position;
	public Vector3		scale = new Vector3(1f, 1f, 1f);
	public Vector3		eulerAngles;
	public bool			hidden;
	public UIObject		parentUIObject;
	public UIAnchorInfo	anchorInfo;
	public float		width;
	public float		height;

	private float frameWidth => parentUIObject == null ? Screen.width : parentUIObject.width;
	private float frameHeight => parentUIObject == null ? Screen.height : parentUIObject.height;

	private void place(float left, float top)
	{
		position = new Vector3(left * frameWidth, top * frameHeight, position.z);
	}

	public void positionFromTop(float top, float left = 0) { place(0.5f + left, top); }
	public void positionFromBottom(float bottom, float left = 0) { place(0.5f + left, 1f - bottom); }
	public void positionFromBottomLeft(float bottom, float left) { place(left, 1f - bottom); }
	public void positionFromBottomRight(float bottom, float right) { place(1f - right, 1f - bottom); }
	public void positionFromCenter(float top, float left) { place(0.5f + left, 0.5f + top); }
	public void positionCenter() { place(0.5f, 0.5f); }
	public void pixelsFromLeft(float pixels) { place(pixels / frameWidth, 0.5f); }
	public void pixelsFromRight(float pixels) { place(1f - pixels / frameWidth, 0.5f); }
}

public class UISprite : UIObject
{
	public string	fileName;
	public bool		gameObjectOriginInCenter;

	public UISprite()
	{
		width = 100;
		height = 100;
	}

	public void beginUpdates() { }
	public void endUpdates() { }
	public void updateTransform() { }

	/// <summary>Nothing is animated: the sprite is at the target at once.</summary>
	public void positionTo(float duration, Vector3 target, Func<float, float> ease)
	{
		position = target;
	}
}

public class UIButton : UISprite
{
	public event Action<UIButton> onTouchUpInside;

	public static UIButton create(UIToolkit toolkit, string file, string highlightedFile, int x, int y)
	{
		return toolkit.add(new UIButton(), file, x, y);
	}

	/// <summary>The host's touch: a hidden button takes none.</summary>
	public void touch()
	{
		if(!hidden)
			onTouchUpInside?.Invoke(this);
	}
}

public class UIZoomButton : UIButton
{
	public Vector3	initialScale;

	public static new UIZoomButton create(UIToolkit toolkit, string file, string highlightedFile, int x, int y)
	{
		return toolkit.add(new UIZoomButton(), file, x, y);
	}
}

/// <summary>Keeps its widgets in creation order for the host to show and touch.</summary>
public class UIToolkit
{
	public List<UIObject>	widgets = new List<UIObject>();

	public UISprite addSprite(string file, int x, int y)
	{
		return add(new UISprite(), file, x, y);
	}

	public UISprite addSprite(UISprite sprite)
	{
		widgets.Add(sprite);
		return sprite;
	}

	internal T add<T>(T sprite, string file, int x, int y) where T : UISprite
	{
		sprite.fileName = file;
		sprite.position = new Vector3(x, y, 0);
		addSprite(sprite);
		return sprite;
	}
}

public class UITextInstance : UIObject
{
	public string			text;
	public float			textScale = 1f;
	public UITextAlignMode	alignMode;
}

public class UIText
{
	private UIToolkit	_toolkit;

	public UIText(UIToolkit toolkit)
	{
		_toolkit = toolkit;
	}

	public UITextInstance addTextInstance(string text, int x, int y)
	{
		UITextInstance instance = new UITextInstance { text = text, position = new Vector3(x, y, 0) };
		_toolkit.widgets.Add(instance);
		return instance;
	}
}

public class UISpacer : UIObject
{
	public UISpacer(int width, int height)
	{
		this.width = width;
		this.height = height;
	}
}

/// <summary>Places its children left to right by their widths, spacing apart, shifted by the scroll offset.</summary>
public class UIScrollableHorizontalLayout : UIObject
{
	private List<UIObject>	_children = new List<UIObject>();
	private float			_spacing;
	private float			_offset;

	public UIScrollableHorizontalLayout(int spacing)
	{
		_spacing = spacing;
	}

	public void setSize(float width, float height)
	{
		this.width = width;
		this.height = height;
	}

	public void addChild(UIObject child)
	{
		child.parentUIObject = this;
		_children.Add(child);
		layoutChildren();
	}

	/// <summary>Nothing is animated: the layout is at the offset at once.</summary>
	public void scrollTo(float offset, bool animated)
	{
		_offset = offset;
		layoutChildren();
	}

	private void layoutChildren()
	{
		float x = _offset;
		foreach(UIObject child in _children)
		{
			child.position = new Vector3(x, 0, child.position.z);
			x += child.width + _spacing;
		}
	}
}

public static class UIRelative
{
	/// <summary>Pixels from the left for a point percent of width from that edge.</summary>
	public static float xPercentFrom(UIxAnchor anchor, float width, float percent)
	{
		return anchor == UIxAnchor.Right ? width * (1f - percent) : width * percent;
	}
}

public static class Easing
{
	public static class Sinusoidal
	{
		public static float easeInOut(float t)
		{
			return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
		}
	}
}
