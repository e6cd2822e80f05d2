/*
 * Shows the Help texture over the screen and loads the live_manue scene asynchronously, drawing a
 * progress bar near the bottom. Start sizes the layout and starts LoadALevel, and OnGUI reads the
 * AsyncOperation that LoadALevel stores.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class titleSplash : MonoBehaviour
{
	public Rect aboutCPos;
	public Texture2D aboutUs;

	private bool loadbar;

	public float progress;
	public Vector2 pos;
	public Vector2 size;
	public Texture2D progressBarEmpty;
	public Texture2D progressBarFull;
	private float w;
	private float h;
	
	public int counter;
	private AsyncOperation async; 

	public void Start()
	{
		aboutCPos = new Rect(0,0,GetWidth(800),GetHeight(480));
		aboutUs = (Texture2D)Resources.Load("Help");
		
		w = Screen.width;
		h = Screen.height;
		
		pos = new Vector2(w*0.3f,h*0.89f);
		size = new Vector2(w*0.35f,h*0.05f);
		StartCoroutine("LoadALevel");
	}
	
	public void Update()
	{
	}

	public IEnumerator LoadALevel()
	{
		async = Application.LoadLevelAsync("live_manue");
		yield return async;
	}

	public void OnGUI()
	{
		GUI.DrawTexture(aboutCPos,aboutUs);
		// The bar stays hidden until the coroutine stores async, and its full part is size.x times
		// progress, so 0.5 fills half.
		if (async != null) 
		{
			GUI.DrawTexture(new Rect(pos.x,pos.y,size.x,size.y), progressBarEmpty);
			GUI.DrawTexture(new Rect(pos.x,pos.y,size.x * async.progress,size.y),progressBarFull);
		}
	}

	public int GetHeight(float value)
	{
		// Scales from a 480-high layout, so 240 on a 720-pixel screen is 50%, giving 360.
		float percent = value*100/480;
		return (int)(Screen.height*percent/100);
	}

	public int GetWidth(float value)
	{
		float percent = value*100/800;
		return (int)(Screen.width*percent/100);
	}
}
