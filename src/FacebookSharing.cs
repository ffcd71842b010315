/*
 * Shows a sharing prompt whose label depends on loaction, and posts a matching message with link
 * and image to Facebook when the session is valid. ShareImmediately sets the location and posts
 * directly; a finished post logs its result and hides the menu.
 */
using System;
using UnityEngine;



public class FacebookSharing : SimpleAnimatedMenu
{
	public FacebookLocation loaction;
	
	[SerializeField] private  tk2dTextMesh label;
	
	
	public override void Show ()
	{		
		// Location values other than these three leave the label text unchanged.
		if (loaction == FacebookLocation.OncePerRun)
		{
			label.text = "Расскажи о JellyRace своим друзьям!"; 
		} 
		else if (loaction == FacebookLocation.TournamentBegin)
		{
			label.text = "Расскажи друзьям о своем участии в турнире!"; 
		}
		else if (loaction == FacebookLocation.TournamentEnd)
		{
			label.text = "Турнир закончился и ты можешь посмотреть свои результаты!";
		}
		
		
		// Commit rebuilds the text mesh so the new text shows once the menu appears.
		label.Commit();
		
		base.Show();
	}
	
	public void ShareImmediately(FacebookLocation aLocation)
	{
		loaction = aLocation;
		
		Share();
	}
	
	private void Share()
	{
		if (loaction == FacebookLocation.OncePerRun)
		{
			Post("Всем привет! Я скачал потрясающую игру JellyRace! Открой гонки по-новому!", "onload");
		} 
		else if (loaction == FacebookLocation.TournamentBegin)
		{
			Post("Я участвую в турнире JellyRace! Присоединяйся!", "onplay");
		}
		else if (loaction == FacebookLocation.TournamentEnd)
		{
			// Place and score are read from Winners at the moment of posting.
			Post("Турнир по JellyRace завершен! Мои результаты: место : " + Winners.myPlace + ", очки : " + Winners.myScore, "onwin");
		}
		
	}
	
	
	private static void CheckLogin()
	{
		bool isLogin = FacebookAndroid.isSessionValid();
		
		if (!isLogin)
		{
			string[] permissionsArray = new string[2]{"publish_actions", "user_games_activity"};
			
			FacebookAndroid.loginWithPublishPermissions(permissionsArray);
		}
	}
	private void Post(string message, string flurryFlag)
	{
		string accessToken = FacebookAndroid.getAccessToken();		    
		
		
		// Without a valid session nothing is posted and the menu stays open, since only the
		// completion handler hides it.
		if (FacebookAndroid.isSessionValid())
		{
			Facebook.instance.postMessageWithLinkAndLinkToImage(message, "https://play.google.com/store/apps/details?id=com.example.app", "Jelly Race", "http://images.example/icon.jpg", "Jelly Race", PostCompletionHandler);
			FluryUtils.CallEvent ("Facebook_sharing", "location", flurryFlag);
		}
		else
		{
			Debug.LogError("Facebook session not valid");
			
		}
	}	
	
	private void PostCompletionHandler(string str, object obj) {
		Debug.Log("Post result string:" + (str ?? "null"));
		Debug.Log("Post result object:" + (obj ?? "null"));
		
		Hide();
	}
	
	private void Later()
	{
		Hide();
	}
	
	private void Never()
	{
		// Unlike Later, this also stores Int32.MinValue under the FacebookLater key.
		PlayerPrefs.SetInt ("FacebookLater", Int32.MinValue);
		Hide();
	}
}
