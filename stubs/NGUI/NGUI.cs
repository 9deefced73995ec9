// Stand-in for the NGUI UI toolkit: the widgets keep what the scripts set (text, values, alpha,
// keys); tweens move their value as frames run; tables and grids lay their active children out
// in rows. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width = 100;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIProgressBar : UIWidget
{
	float current;

	/// <summary>From 0 to 1; a value outside is clamped.</summary>
	public float value
	{
		get { return current; }
		set { current = value < 0f ? 0f : value > 1f ? 1f : value; }
	}
}

public class UIScrollBar : UIProgressBar
{
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILocalize : MonoBehaviour
{
	public string key;
}

public class UIKeyBinding : MonoBehaviour
{
}

public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;
}

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 100f;

	/// <summary>Lays the active children out in order, one row each.</summary>
	public void Reposition()
	{
		int row = 0;
		foreach( Transform child in transform ) {
			if( !child.gameObject.activeSelf ) continue;
			child.position = new Vector3( child.position.x, -cellHeight * row++, child.position.z );
		}
	}
}

public class UITable : UIGrid
{
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float elapsed;

	/// <summary>Starts (or restarts) a tween of type T on the object over the duration.</summary>
	public static T Begin<T>( GameObject go, float duration ) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if( tween == null ) tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.elapsed = 0f;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		elapsed += Time.unscaledDeltaTime;
		float factor = duration <= 0f || elapsed >= duration ? 1f : elapsed / duration;
		OnUpdate( factor );
		if( factor >= 1f ) enabled = false;
	}

	protected abstract void OnUpdate( float factor );
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate( float factor )
	{
		UIPanel panel = GetComponent<UIPanel>();
		if( panel != null ) panel.alpha = from + ( to - from ) * factor;
	}
}

public static class NGUITools
{
	/// <summary>Instantiates the prefab under the parent.</summary>
	public static GameObject AddChild( GameObject parent, GameObject prefab )
	{
		GameObject go = Object.Instantiate( prefab );
		go.name = prefab.name;
		if( parent != null ) go.transform.SetParent( parent.transform );
		return go;
	}
}

public static class Localization
{
	/// <summary>The key's text; no language file is loaded here, so the key itself.</summary>
	public static string Get( string key )
	{
		return key;
	}
}
