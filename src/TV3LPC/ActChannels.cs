/*
 * Lists channel names passed in through the intent and, on a tap, starts the player activity with
 * a locator for the chosen name. The boolean extras "showChannel" and "fromLive" pick the source:
 * the M3U URL list on MainActivity, nodeLst, or nodeLstLive. On create it also shows the shared
 * interstitial ad if one is ready.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Content;
using System.Collections.Generic;
using System.Xml;
using Android.Content.PM;

namespace TV3LPC
{
    [Activity(Label = "TV 3L PC", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]            
    public class ActChannels : Activity
    {
		private IList<string> names;
		private ListView lv;
		private bool fromLive;
		private bool showChannel;
	
		protected override void OnCreate(Bundle savedInstanceState)
		{
               base.OnCreate(savedInstanceState);
               SetContentView(Resource.Layout.LyoChannels);

               // The ad is shown only if its load has already finished; nothing waits for a
               // pending load.
               if (AdWrapper.FinalAd.IsLoaded)
               {
                    AdWrapper.FinalAd.Show();
               }
                
			// GetBoolean gives false for a missing key; when both flags are true, showChannel
			// wins, both here and in the click handler.
			showChannel = Intent.Extras.GetBoolean("showChannel");
			fromLive = Intent.Extras.GetBoolean("fromLive");
			if (showChannel)
				Title = Values.M3uPlaylistsName;
			else if (!fromLive)
				Title = Intent.Extras.GetString ("nextCategory") + Values.ChannelsSuffix;
			else
				Title = "YouTube Testcards";
	
			// This empty list is replaced on the next line by the intent's array.
			names = new List<string> ();
			names = Intent.Extras.GetStringArrayList ("passData");
			lv = FindViewById<ListView> (Resource.Id.LstChannels);
			ArrayAdapter<string> adapter = new ArrayAdapter<string> (this, 
		                                                          Android.Resource.Layout.SimpleListItem1,
		                                                          names);
			lv.Adapter=adapter;
			lv.ItemClick += (sender, e2) => {
				// Tries to find which channel name we pressed.
				var selectedName = lv.GetItemAtPosition(e2.Position).ToString();
				if (showChannel)
				{
					var intent2 = new Intent (this, typeof(player));
					intent2.PutExtra ("LocatorN", 0);
					// M3uListUrl must run parallel to names; tapping "B" in ["A","B"] gives index
					// 1 and so M3uListUrl[1], while a duplicate name always maps to its first URL.
					intent2.PutExtra ("Locator", MainActivity.M3uListUrl[names.IndexOf(selectedName)]);
                        
					StartActivity (intent2);
				}
				else if (!fromLive)
				{
					// The first node whose title text equals the tapped name wins; a non-integer
					// anchor makes int.Parse throw, and if no title matches, nothing starts.
					foreach (XmlElement node in MainActivity.nodeLst)
					{
						if (node["title"].InnerText != selectedName)
							continue;
						var intent2 = new Intent (this, typeof(player));
						intent2.PutExtra ("LocatorN", int.Parse(node["anchor"].InnerText));
						intent2.PutExtra ("Locator", node["url"].InnerText);
						StartActivity(intent2);
						return;
					}
				}
				else
				{
					foreach (XmlElement node in MainActivity.nodeLstLive)
					{
						if (node["title"].InnerText != selectedName)
							continue;
						var intent2 = new Intent (this, typeof(player));
						intent2.PutExtra ("LocatorN", int.Parse(node["anchor"].InnerText));
						intent2.PutExtra ("Locator", node["url"].InnerText);
						StartActivity(intent2);
						return;
					}
				}
			};
		}
	}
}
