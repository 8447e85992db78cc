/*
 * Downloads a version document and then two encrypted channel lists, and shows their category
 * names in a pull-to-refresh list. OnCreate checks connectivity and calls GetUpdate. That either
 * blocks the screen with a forced-update dialog or runs LoadAllCategories, which awaits
 * loadCategory before loadCategoryLive because the live step appends "Live TV" to the list the
 * first step rebuilt. Each download resumes in a ContinueWith that hands parsing to RunOnUiThread,
 * which fills the shared lists, XML documents and static node lists that the item-click handler
 * later reads to start ActChannels. The options menu can also load a chosen playlist, either
 * decrypted XML or plain M3U, which replaces the category list and falls back to the online lists
 * on failure.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using System.Net;
using Android.Net;
using Android.Widget;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Linq;
using System.IO;
using Android.Support.V4.Widget;
using Android.Gms.Ads;


namespace TV3LPC
{
    /// <summary>
    /// Declaring Orientation and ScreenSize as handled changes keeps Android from recreating the
    /// activity on rotation, so OnCreate and its downloads do not run again and the loaded lists
    /// survive.
    /// </summary>
    [Activity(Label = "TV DALLEVIK PC", MainLauncher = true, Icon = "@drawable/tv3lpc", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class MainActivity : Activity
    {
        /// <summary>
        /// Titles of the tapped regular category whose order is 1; cleared on every tap.
        /// </summary>
        List<string> lstCat;
        /// <summary>
        /// Category names bound to lvCategories, one per distinct name from the channel XML, plus
        /// "Live TV", or a lone "Watch M3U playlists" entry after an M3U load.
        /// </summary>
        List<string> lstCategory;
        /// <summary>
        /// Channel names from an opened M3U playlist, each at the same index as its URL in
        /// M3uListUrl.
        /// </summary>
        List<string> lstChannel;
        /// <summary>
        /// Public static, so it is reachable without an instance; rebuilt whole on each M3U load.
        /// </summary>
        public static List<string> M3uListUrl;
        /// <summary>
        /// Used in two ways: loadCategoryLive appends live URLs only to decide whether "Live TV" is
        /// listed, and the click handler clears it and refills it with live titles to pass on.
        /// </summary>
        List<string> lst;
        ListView lvCategories;
        /// <summary>
        /// Category elements of the channel XML or of a decrypted playlist, whichever loaded last;
        /// replaced on each load.
        /// </summary>
        public static XmlNodeList nodeLst;
        public static XmlNodeList nodeLstLive;
        /// <summary>
        /// Decrypted text of the channel list or of an encrypted playlist file, whichever loaded
        /// last.
        /// </summary>
        string xmlUrlData;
        string xmlUrlLiveData;
        SwipeRefreshLayout swipeRefreshLayout;

        /// <summary>
        /// These documents are reused, and each LoadXml replaces their earlier content.
        /// </summary>
        XmlDocument xd = new XmlDocument();
        XmlDocument xdLive = new XmlDocument();
        XmlDocument xdCheckUpdate = new XmlDocument();

        /// <summary>
        /// Stays null until LoadAllCategories finds at least one category, which is why the
        /// lifecycle overrides check it.
        /// </summary>
        AdView adView;




        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Main);

     
            // Builds the full-page ad from the interstitial unit id string resource, stores it in
            // AdWrapper.FinalAd and starts loading it.
            AdWrapper.FinalAd = AdWrapper.ConstructFullPageAd(this, Resources.GetString(Resource.String.interstitial_ad_unit_id));
            AdWrapper.LoadNewAd(AdWrapper.FinalAd);

            lstCat = new List<string>();
            lst = new List<string>();
            lstCategory = new List<string>();

            lvCategories = FindViewById<ListView>(Resource.Id.LstCategories);
            swipeRefreshLayout = (SwipeRefreshLayout)FindViewById(Resource.Id.refresher);
            swipeRefreshLayout.SetColorSchemeResources(Resource.Color.colorLollipopBlue, Resource.Color.colorLollipopGreen, Resource.Color.colorLollipopRed, Resource.Color.colorLollipopYellow);
            // Pulling down calls Refresh, which reloads both channel lists but neither the update
            // check nor the banner ad.
            swipeRefreshLayout.Refresh += Refresh;
            // Chooses one of three paths by the tapped text: the live list, the opened M3U
            // playlist, or a category looked up in nodeLst.
            lvCategories.ItemClick += (o, e) => {



                // Both lists are emptied first, so titles from an earlier tap are not passed
                // again.
                lstCat.Clear();
                lst.Clear();
                var selectedCategory = lvCategories.GetItemAtPosition(e.Position).ToString();
                if (selectedCategory == "Live TV")
                {
                    // Only live entries that have an order child with value 1 are passed; an entry
                    // with order 2 reaches no list.
                    foreach (XmlElement dr in nodeLstLive)
                    {
                        if (dr["order"] != null)
                        {
                            if (int.Parse(dr["order"].InnerText) == 1)
                            {
                                lst.Add(dr["title"].InnerText);
                            }
                        }
                    }
                    // Unlike the regular path, the live path shows a toast instead of opening an
                    // empty list.
                    if (lst.Count <= 0)
                    {
                        Toast.MakeText(this, "No Matching Records!", ToastLength.Short).Show();
                    }
                    else
                    {
                        Intent actCategory = new Intent(this, typeof(ActChannels));
                        actCategory.PutExtra("fromLive", true);
                        actCategory.PutExtra("showChannel", false);
                        actCategory.PutStringArrayListExtra("passData", lst);
                        StartActivity(actCategory);
                    }
                }

                else if (selectedCategory == "Watch M3U playlists")
                {
                    // Only the names in lstChannel travel in the intent; the matching URLs stay in
                    // the static M3uListUrl.
                    Intent actCategory = new Intent(this, typeof(ActChannels));
                    actCategory.PutExtra("showChannel", true);
                    actCategory.PutStringArrayListExtra("passData", lstChannel);
                    StartActivity(actCategory);
                }
                else
                {
                    // A category is listed when any of its entries has an order child, but only
                    // entries with order 1 are collected here. A category whose entries all have
                    // order 2 therefore opens with an empty list.
                    foreach (XmlElement dr in nodeLst)
                    {
                        if (dr["category"].InnerText == selectedCategory)
                        {
                            if (dr["order"] != null)
                            {
                                if (int.Parse(dr["order"].InnerText) == 1)
                                    lstCat.Add(dr["title"].InnerText);
                            }
                        }
                    }

                    Intent actCategory = new Intent(this, typeof(ActChannels));
                    // The extras tell the next screen which path was taken; "showChannel" is true
                    // only on the M3U path.
                    actCategory.PutExtra("nextCategory", selectedCategory);
                    actCategory.PutExtra("fromLive", false);
                    actCategory.PutExtra("showChannel", false);
                    actCategory.PutStringArrayListExtra("passData", lstCat);
                    StartActivity(actCategory);
                }
            };

            // Without an active connection nothing is downloaded, and the list stays empty apart
            // from the toast.
            var networkStatus = (ConnectivityManager)GetSystemService(ConnectivityService);
            var activeConnection = networkStatus.ActiveNetworkInfo;

            if (activeConnection != null && activeConnection.IsConnected == true)
            {

                GetUpdate();

            }
            else
            {
                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();

            }


        }



        protected override void OnResume()
        {
            // adView exists only after categories have loaded, so these calls are skipped until
            // then.
            if (adView != null)
            {
                adView.Resume();
            }
            base.OnResume();
        }

        protected override void OnPause()
        {
            if (adView != null)
            {
                adView.Pause();
            }
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            if (adView != null)
            {
                adView.Destroy();
            }
            base.OnDestroy();
        }


        /// <summary>
        /// async void lets OnCreate start the check without awaiting it; DownloadData catches its
        /// own failures.
        /// </summary>
        private async void GetUpdate()
        {
            await DownloadData();
        }

        //Check new update
        private async Task DownloadData()
        {
            var networkStatus = (ConnectivityManager)GetSystemService(ConnectivityService);
            var activeConnection = networkStatus.ActiveNetworkInfo;

            if (activeConnection == null || activeConnection.IsConnected == false)
            {
                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                return;
            }

            // The dialog is dismissed either after the await or in one of the catches.
            ProgressDialog pgDialog = ProgressDialog.Show(this, null, "Loading....");

            try
            {
                // The continuation runs off the UI thread and only forwards work to RunOnUiThread.
                // Reading xmlStr.Result there rethrows a failed download inside the inner try,
                // whose catch shows the toast.
                using (WebClient client = new WebClient())
                    await client.DownloadStringTaskAsync(new System.Uri("http://updates.example/phone/check_update.xml")).ContinueWith(xmlStr =>
                    {
                        RunOnUiThread(() =>
                        {
                            try
                            {
                                xdCheckUpdate.LoadXml(xmlStr.Result);
                                Version appVersion = ParseVersion("0");
                                Version versionNameApp = ParseVersion(PackageManager.GetPackageInfo(PackageName, 0).VersionName);
                                var versionCode = xdCheckUpdate.GetElementsByTagName("appVersion");
                                if (versionCode.Count > 0)
                                {
                                    appVersion = ParseVersion(versionCode.Item(0).InnerText);
                                }

                                #region  codeUpdate
                                // When the prompt appears, categories are not loaded. OK opens the
                                // update page and Cancel closes the activity, and
                                // SetCancelable(false) leaves no other way to dismiss the dialog.
                                if (appVersion > versionNameApp)
                                {
                                    //UPDATE APP
                                    Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(this);
                                    dialog.SetTitle("UPDATE");
                                    dialog.SetMessage("Your application is outdated. Please kindly update to latest version.");
                                    dialog.SetCancelable(false);
                                    dialog.SetPositiveButton("OK", UpdateApp);
                                    dialog.SetNegativeButton("CANCEL", Cancel);
                                    RunOnUiThread(() =>
                                    {
                                        dialog.Show();
                                    });

                                }
                                else
                                {
                                    // Categories and the banner ad load only when the installed
                                    // version is current or newer.
                                    LoadAllCategories();
                                }

                                #endregion
                            }
                            catch
                            {
                                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                                pgDialog.Dismiss();
                            }
                        });
                    });

                pgDialog.Dismiss();
            }
            catch
            {
                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                pgDialog.Dismiss();
            }
        }

        /// <summary>
        /// Order matters: loadCategory clears and rebuilds lstCategory, and loadCategoryLive then
        /// appends "Live TV" to it.
        /// </summary>
        private async void LoadAllCategories()
        {
            await loadCategory();
            await loadCategoryLive();

            // adView is looked up and the banner requested only here, and only when at least one
            // category was listed.
            if (lstCategory.Count > 0)
            {
                adView = FindViewById<AdView>(Resource.Id.adView);
                var adRequest = new AdRequest.Builder().Build();
                adView.LoadAd(adRequest);
            }
        }

        private async void Refresh(object sender, EventArgs e)
        {
            // The swipe spinner is hidden at once, and the loaders' progress dialogs show the
            // loading instead.
            swipeRefreshLayout.Refreshing = false;
            await loadCategory();
            await loadCategoryLive();
        }

        //Load Item from xml File
        private async Task loadCategory()
        {
            var networkStatus = (ConnectivityManager)GetSystemService(ConnectivityService);
            var activeConnection = networkStatus.ActiveNetworkInfo;

            if (activeConnection == null || activeConnection.IsConnected == false)
            {
                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                return;
            }

            ProgressDialog pgDialog = ProgressDialog.Show(this, null, "Loading....");

            try
            {
                // Unlike the update check, DecryptData runs in the continuation before
                // RunOnUiThread. A failed download or bad cipher text therefore faults the awaited
                // task and lands in the outer catch.
                using (WebClient client = new WebClient())
                    await client.DownloadStringTaskAsync(new System.Uri("http://updates.example/phone/channels.xml")).ContinueWith(xmlStr =>
                    {
                        xmlUrlData = DecryptData(xmlStr.Result, "CHANNEL_LIST_KEY_PLACEHOLDER");
                        RunOnUiThread(() =>
                        {
                            try
                            {
                                // Clearing first makes a reload replace the list. The Contains
                                // check keeps one entry per category name, and entries without an
                                // order child add nothing.
                                lstCategory.Clear();
                                xd.LoadXml(xmlUrlData);

                                nodeLst = xd.GetElementsByTagName("Category");
                                foreach (XmlElement drCategory in nodeLst)
                                {
                                    if (!lstCategory.Contains(drCategory["category"].InnerText))
                                    {
                                        if (drCategory["order"] != null)
                                        {
                                            lstCategory.Add(drCategory["category"].InnerText);
                                        }
                                    }

                                }

                                // A new adapter is bound on every load so the ListView shows the
                                // rebuilt list.
                                ArrayAdapter<string> customAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, lstCategory);
                                lvCategories.Adapter = customAdapter;
                            }
                            catch
                            {
                                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                                pgDialog.Dismiss();
                            }
                        });
                    });

                pgDialog.Dismiss();
            }
            catch
            {
                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                pgDialog.Dismiss();
            }
        }

        //Load Item from xml File
        private async Task loadCategoryLive()
        {
            var networkStatus = (ConnectivityManager)GetSystemService(ConnectivityService);
            var activeConnection = networkStatus.ActiveNetworkInfo;

            if (activeConnection == null || activeConnection.IsConnected == false)
            {
                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                return;
            }

            ProgressDialog pgDialog = ProgressDialog.Show(this, null, "Loading....");

            try
            {
                using (WebClient client = new WebClient())
                    await client.DownloadStringTaskAsync(new System.Uri("http://updates.example/phone/live_channels.xml")).ContinueWith(xmlStr =>
                    {
                        xmlUrlLiveData = DecryptData(xmlStr.Result, "CHANNEL_LIST_KEY_PLACEHOLDER");
                        RunOnUiThread(() =>
                        {
                            try
                            {
                                xdLive.LoadXml(xmlUrlLiveData);

                                // Live categories are not listed by name; a single "Live TV" entry
                                // stands for all of them.
                                nodeLstLive = xdLive.GetElementsByTagName("Category");

                                foreach (XmlElement drCategoryLive in nodeLstLive)
                                {
                                    if (drCategoryLive["order"] != null)
                                    {
                                        // A non-numeric order value makes int.Parse throw, and the
                                        // catch below turns that into a toast, leaving "Live TV"
                                        // unlisted.
                                        if (int.Parse(drCategoryLive["order"].InnerText) == 1)
                                        {
                                            lst.Add(drCategoryLive["url"].InnerText);
                                        }
                                    }
                                }

                                // "Live TV" is appended only when at least one live entry has
                                // order 1.
                                if (lst.Count > 0)
                                {
                                    lstCategory.Add("Live TV");
                                    ArrayAdapter<string> customAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, lstCategory);
                                    lvCategories.Adapter = customAdapter;

                                }
                            }
                            catch
                            {
                                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                                pgDialog.Dismiss();
                            }
                        });
                    });

                pgDialog.Dismiss();
            }
            catch
            {
                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                pgDialog.Dismiss();
            }



        }

        //Version whose missing parts are 0, so that 1.0 and 1.0.0 are the same and 1.10 is above 1.9
        static Version ParseVersion(string version)
        {
            int[] parts = version.Trim().Split('.').Select(int.Parse).Concat(new int[4]).Take(4).ToArray();
            return new Version(parts[0], parts[1], parts[2], parts[3]);
        }

        /// <summary>
        /// Decrypts Base64 text with AES in ECB mode, so no IV is involved. The key is derived from
        /// the keyword rather than passed directly, and a wrong keyword or damaged data throws from
        /// TransformFinalBlock, which every caller catches.
        /// </summary>
        public string DecryptData(string cipherText, string keyword)
        {
            RijndaelManaged rijn = new RijndaelManaged();
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // A 32-byte array gives a 256-bit key. It is filled from the 16-byte MD5 hash of the
            // keyword, copied at offset 0 and again at offset 15, so the second copy overwrites
            // the last byte of the first.
            byte[] key = new byte[32];

            byte[] md5Data = md5.ComputeHash(Encoding.UTF8.GetBytes(keyword));
            Array.Copy(md5Data, 0, key, 0, 16);
            Array.Copy(md5Data, 0, key, 15, 16);
            rijn.Key = key;
            rijn.Mode = CipherMode.ECB;



            var transform = rijn.CreateDecryptor();
            // Text that is not valid Base64 throws FormatException before any decryption.
            var cipherBytes = Convert.FromBase64String(cipherText);
            return Encoding.UTF8.GetString(transform.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.MainMenu, menu);

            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Support, About and Contact open a web page through ActionView, and OpenFile starts the
        /// OpenFile activity for a result with request code 0.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.Support:
                    var uri = Android.Net.Uri.Parse("https://support.example/pc-tutorial");
                    var intent = new Intent(Intent.ActionView, uri);
                    StartActivity(intent);
                    return true;
                case Resource.Id.About:
                    var urihelp = Android.Net.Uri.Parse("https://www.facebook.com/example.page");
                    var intenthelp = new Intent(Intent.ActionView, urihelp);
                    StartActivity(intenthelp);
                    return true;
                case Resource.Id.Contact:
                    var uriContact = Android.Net.Uri.Parse("https://support.example/pc-apps-for-windows-and-mac/");
                    var intentContact = new Intent(Intent.ActionView, uriContact);
                    StartActivity(intentContact);
                    return true;
                case Resource.Id.OpenFile:
                    Intent actOpen = new Intent(this, typeof(OpenFile));
                    StartActivityForResult(actOpen, 0);
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }



        /// <summary>
        /// Any OK result is handled, whatever the request code. The "URL" extra is loaded as plain
        /// M3U when "encryption" is 0 or missing, and as an encrypted XML playlist for any other
        /// value.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode == Result.Ok)
            {
                string fileUrl = data.GetStringExtra("URL");
                int isEncrypted = data.GetIntExtra("encryption", 0);
                var networkStatus = (ConnectivityManager)GetSystemService(ConnectivityService);
                var activeConnection = networkStatus.ActiveNetworkInfo;

                if (activeConnection != null && activeConnection.IsConnected == true)
                {
                    if (isEncrypted == 0)
                    {
                        GetPlaylistFromSDCard(fileUrl, 0);
                    }
                    else
                    {

                        GetPlaylistFromSDCard(fileUrl, 1);
                    }

                }
                else
                {
                    Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                }
            }
        }

        //CHECK IF XML ENCRYPTED OR NOT
        private async void GetPlaylistFromSDCard(string fileURL, int encrypted)
        {
            // Only the value 1 selects the encrypted path; OnActivityResult passes nothing else
            // but 0.
            if (encrypted == 1)
            {
                await GetPlaylist(fileURL);
            }
            else
            {
                await GetPlaylistFromPhoneStorage(fileURL);
            }
        }

        //DECRYPT XML FILE AND POPULATE THE CATEGORY
        private async Task GetPlaylist(string PlaylistURL)
        {
            // Replaces xd and nodeLst with the decrypted playlist, so later taps on regular
            // categories read from it. On any failure it reloads the online lists through
            // LoadAllCategories.
            ProgressDialog pgDialog = ProgressDialog.Show(this, null, "Loading....");

            try
            {
                using (WebClient client = new WebClient())
                    await client.DownloadStringTaskAsync(new System.Uri(PlaylistURL)).ContinueWith(xmlStr =>
                    {
                        // Uses its own keyword, separate from the one for the channel lists.
                        xmlUrlData = DecryptData(xmlStr.Result, "PLAYLIST_FILE_KEY_PLACEHOLDER");
                        RunOnUiThread(() =>
                        {
                            try
                            {
                                lstCategory.Clear();
                                xd.LoadXml(xmlUrlData);
                                nodeLst = xd.GetElementsByTagName("Category");
                                foreach (XmlElement dr in nodeLst)
                                {
                                    if (!lstCategory.Contains(dr["category"].InnerText))
                                    {
                                        if (dr["order"] != null)
                                        {
                                            lstCategory.Add(dr["category"].InnerText);
                                        }
                                    }
                                }

                                ArrayAdapter<string> customAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, lstCategory);
                                lvCategories.Adapter = customAdapter;
                            }
                            catch
                            {
                                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                                pgDialog.Dismiss();
                                LoadAllCategories();
                            }
                        });
                    });

                pgDialog.Dismiss();
            }
            catch
            {
                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                pgDialog.Dismiss();
                LoadAllCategories();
            }
        }

        /// <summary>
        /// Reads a plain M3U file into parallel name and URL lists. For example, the lines
        /// "#EXTM3U", "#EXTINF:-1,News" and a stream URL reduce to the pair News and that URL.
        /// </summary>
        private async Task GetPlaylistFromPhoneStorage(string PlaylistUrl)
        {
            ProgressDialog pgDialog = ProgressDialog.Show(this, null, "Loading....");

            try
            {
                using (WebClient client = new WebClient())
                    await client.DownloadStringTaskAsync(new System.Uri(PlaylistUrl)).ContinueWith(xmlStr =>
                    {
                        string m3uText = xmlStr.Result.Trim();
                        RunOnUiThread(() =>
                        {
                            try
                            {
                                m3uText = m3uText.Replace("#EXTM3U", null);
                                // Removing each #EXTINF tag up to its first comma leaves only the
                                // display name on that line. The pattern stops at a line break, so
                                // a tag without a comma is left whole and then dropped by the "#"
                                // filter.
                                m3uText = Regex.Replace(m3uText, "#EXTINF:[^,\r\n]*,", "");
                                m3uText = m3uText.Trim();
                                string[] separatingStrings = { "\r", "\n" };
                                // Splitting drops blank lines, and the filter drops leftover
                                // comment lines, so names and URLs alternate.
                                string[] words = m3uText.Split(separatingStrings, StringSplitOptions.RemoveEmptyEntries).Where(w => !w.StartsWith("#")).ToArray();

                                lstChannel = new List<string>();
                                M3uListUrl = new List<string>();

                                // Even positions are read as names and odd ones as URLs. With an
                                // odd count, the last words[a + 1] throws, and the catch reloads
                                // the online lists.
                                for (int a = 0; a < words.Length; a = a + 2)
                                {
                                    lstChannel.Add(words[a]);
                                    M3uListUrl.Add(words[a + 1]);
                                }

                                // The category list shrinks to the single entry that opens this
                                // playlist.
                                lstCategory.Clear();
                                lstCategory.Add("Watch M3U playlists");

                                ArrayAdapter<string> customAdapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, lstCategory);
                                lvCategories.Adapter = customAdapter;
                            }
                            catch
                            {
                                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                                pgDialog.Dismiss();
                                LoadAllCategories();
                            }
                        });
                    });

                pgDialog.Dismiss();
            }
            catch
            {
                Toast.MakeText(this, "No Internet Connection!", ToastLength.Short).Show();
                pgDialog.Dismiss();
                LoadAllCategories();
            }
        }

        //function to handle cancel
        void Cancel(object o, DialogClickEventArgs e)

        {
            // Declining the forced update closes the activity.
            Finish();
        }

        //function to handle force update
        void UpdateApp(object o, DialogClickEventArgs e)

        {
            var uri = Android.Net.Uri.Parse("https://support.example/pc-tutorial");
            var intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);

            // The activity closes after the update page opens, so an outdated version is not used
            // further.
            Finish();
        }
    }
}
