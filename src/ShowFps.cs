using System;
using UnityEngine;

/// <summary>
/// Frame counter that reports average frame time and FPS about once per updateInterval, in play
/// mode and in the editor.
/// </summary>
[ExecuteInEditMode]
[System.Serializable]
public class ShowFps : MonoBehaviour {
	private GUIText gui;
	private float updateInterval = 1f;
	private double lastInterval ;
	private int frames = 0;
	
	public virtual void  Start (){
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}
	
	/// <summary>
	/// The display object is hidden and never saved, so it is removed here or it would be left
	/// behind.
	/// </summary>
	public virtual void OnDisable (){
		if (gui)
			DestroyImmediate (gui.gameObject);
	}
	
	public virtual void  Update (){
		++frames;
		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval)
		{
			// The display is made on the first report, so nothing shows until the first interval
			// has passed.
			if (!gui)
			{
				//create gui text object that is independent of this object, so it's not affected by this objects visibility, setting, etc.
				GameObject go = new GameObject("FPS Display", typeof(GUIText));
				go.hideFlags =  HideFlags.HideAndDontSave;
				go.transform.position = new Vector3(0,0,0);
				gui = go.guiText;
				gui.pixelOffset = new Vector2(5,55);
			}
			// Example: 60 frames over 1.2 s gives 50 FPS and 20 ms; Max keeps ms finite when no
			// frames were counted.
			float fps = (float) (frames/(timeNow-lastInterval));
			float ms = 1000f/Mathf.Max(fps, 0.00001f);
			gui.text = ms.ToString("f1")+"ms "+ fps.ToString("f2")+"FPS";
			frames = 0;
			lastInterval = timeNow;
		}
	}
}
