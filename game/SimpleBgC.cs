/*
 * Shows one image, fetched by file name, on a UITexture child named pic that Start creates.
 * Settings made before Start are stored in fields and applied when the texture is made, and after
 * that each setter also pushes its value to the texture. Setting Url to a new, non-empty name
 * starts a coroutine that resolves a path, downloads the image and sizes it to w by h, retrying
 * every second on error. setSize only marks the size as changed, and Update applies it on a later
 * frame. Unload drops the texture, so a pending load discards its result.
 */
using UnityEngine;
using System;
using System.Collections;

public class SimpleBgC : MonoBehaviour {
	
	public delegate void loadCompleteCallback(string url);
	
	protected UITexture texture;
	public  int w=1, h=1;
	private bool isChange = false;
	private string _url = string.Empty;
	private int _depth;
	private UIBasicSprite.Flip _flip = UIBasicSprite.Flip.Nothing;
	private UIBasicSprite.Type _type = UIBasicSprite.Type.Simple;
	private UIWidget.Pivot _pivot = UIWidget.Pivot.Center;
	private FilterMode _filterMode = FilterMode.Bilinear;
	private Vector4 _border = new Vector4(0f,0f,0f,0f);
	public loadCompleteCallback loadOverFun;
	
	// Use this for initialization
	void Start () {
		createChildren();
	}
	
	protected virtual void createChildren()
	{
		// The texture starts at depth int.MaxValue. The stored depth is applied only when a
		// download finishes or when depth is set again.
		texture = NGUITools.AddWidget<UITexture>(gameObject,int.MaxValue);
		texture.name = "pic";
        texture.pivot = _pivot;
        texture.transform.localPosition = new Vector3(0,0,0);
        texture.shader = Shader.Find("Unlit/Transparent Colored");
        texture.flip = _flip;
        texture.type = _type;
        texture.topType = UIBasicSprite.AdvancedType.Invisible;
		texture.border = _border;
		gameObject.transform.localScale = Vector3.one;
		LoadUrl(_url);
	}
	
	public string Url
	{
		get { return _url;}
		set
		{
			if (value == null)
				return;
			// Setting Url to its current value does nothing, so the same name is never reloaded
			// this way.
			if (_url == value)
				return;
			_url = value;
			// Before Start the texture is null and LoadUrl returns at once; createChildren loads
			// the stored name later.
			LoadUrl(value);
		}
	}
	
	public int depth
	{
		get { return _depth; } 
		set 
		{ 
			_depth = value;
			if (texture!=null)
			{ 
				texture.depth = depth; 
			}
		}
	}
	
	public void setSize(int w,int h)
	{
		this.w = w;
		this.h = h;
		isChange = true;
	}
	
	public int width
	{
		get { return w; }
	}
	
	public int height
	{
		get { return h; }
	}
	
	public UIBasicSprite.Flip flip
	{
		set
		{
			_flip = value;
			if (texture!=null)
			{
				texture.flip = _flip; 
			}
		}
	}
	
	public UIBasicSprite.Type type
	{
		set
		{
			_type = value;
			if (texture!=null)
			{
				texture.type = _type; 
			}
		}
	}
	
	public UIWidget.Pivot pivot
	{
		set
		{
			_pivot = value;
			if (texture!= null)
			{
				texture.pivot = _pivot;
			}
		}
	}
	
	public FilterMode filterMode
	{
		set
		{
			_filterMode = value;
			if (null != texture && null != texture.mainTexture)
			{
				texture.mainTexture.filterMode = value;
			}
		}
	}
	
	public Vector4 border
	{
		set
		{
			_border = value;
			if (texture != null && texture.type == UIBasicSprite.Type.Advanced)
			{
				texture.border = _border;
			}
		}
	}
	
	public void setLocation(float x, float y,float z = 0)
	{
		gameObject.transform.localPosition = new Vector3(x,y,z);
	}
	
	protected virtual void changeSize()
	{
        texture.transform.localScale = Vector3.one;
        texture.SetDimensions(w,h);
        isChange = false;
	}
	
	// Update is called once per frame
	void Update () {
		// isChange stays set until the texture exists, so a size given before Start lands on the
		// first Update after it.
		if(isChange && texture != null)
			changeSize();
	}
	
	public void setGray(bool show)
	{
		if(texture == null)
		return ;
		if(show)
		{
			texture.color = Color.black;
		}
		else{
			texture.color = Color.white;
		}
	}
	
	protected virtual void LoadUrl(string url)
	{
		if (texture == null)
		{
			return;
		}
		
		if (url == string.Empty)
		{
			return;
		}
		
        StartCoroutine(loadUrl(url));
	}
	
	IEnumerator loadUrl(string name) 
	{
		string url = UrlManagerC.ResourcesRootPath(string.Empty) + "/images/" + name;
		if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            url = UrlManagerC.GetServerFilePath("/images/" + name);
        }
        else if (!System.IO.File.Exists(url))
        {
            url = UrlManagerC.GetInlayFilePath("3dResources/images/" + name);
        }
        else if (System.IO.File.Exists(url))
        {
			url = "file://" + url;
		}
        WWW download = new WWW(url);
		download.threadPriority = ThreadPriority.High;
        yield return download;
        // Unload may have run during the download, and in that case the result is dropped.
        if (texture == null)
        {
            yield break;
        }
        if (download.error == null)
        {
			Texture2D tex = download.texture;
			tex.Compress(false);
            texture.mainTexture = tex;
			texture.mainTexture.filterMode = _filterMode;
			texture.transform.localScale = Vector3.one;
			texture.SetDimensions(w,h);                 //important
			texture.depth = depth;
        }
        else
        {
			// On error, a fresh coroutine tries the same name again after one second, with no
			// limit on tries.
			yield return new WaitForSeconds(1f);
			StartCoroutine(loadUrl(name));
        }
    }
	
	public void Unload()
	{
		this.texture = null;
		this.Url = string.Empty;
	}
}
