/*
 * Awake creates a Java plugin object and asks it to load an interstitial. Update shows that
 * interstitial once, on the first frame the plugin reports it loaded, clearing bol_ first.
 */
using UnityEngine;

public class AdmobInterstitial : MonoBehaviour
{
	
	private static AdmobInterstitial  s_Controller;
	private static AndroidJavaObject jo;
	public bool bol_ = true;
	
	public static string InterUnit_Id = "ca-app-pub-0000000000000000/0000000000";
	private static int iTime;
	
	public void Awake ()
	{
		s_Controller = this;
		jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
		jo.Call("playintads",InterUnit_Id);
	}
	
	public void Update()
	{
		
		if ( jo.Call<bool>("isInterstitialLoaded") && bol_ == true) 
		{
			bol_ = false;	
			jo.Call("displayInterstitial");
			
		}
		
		
	}
	
	
	
	
}
