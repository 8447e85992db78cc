/*
 * Holds two activities. The player activity plays an HTTP stream in a VideoView or loads a page in
 * a WebView, choosing by an integer mode from its intent. OpenFile is a dialog that validates a
 * typed URL and returns it to its caller with a mode flag. The intent extra keys, the service name
 * and the dialog texts are all read from the embedded table through StringDecoder.DecodeString.
 */
namespace TV3LPC
{
    using Android.Content;
    using Android.OS;
    using Android.Widget;
    using Android.App;
    using Android.Content.PM;
    using Android.Views;
    using System;
    using Android.Net;
    using Android.Webkit;
    using Android.Media;
    
    /// <summary>
    /// Declaring orientation and screen-size changes means rotation does not recreate the activity.
    /// So OnCreate does not run again and the stream is not restarted.
    /// </summary>
    [Activity(Label = "TV 3L PC", Theme = "@android:style/Theme.Holo.NoActionBar.Fullscreen", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class player : Activity
    {
        ProgressBar progressBar;
        VideoView videoView;
        WebView webView;
        /// <summary>
        /// The URL is kept so OnVideoCompletion can reload the same stream.
        /// </summary>
        string streamUrl;

        public player()
        {
            
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Android requires window features to be requested before content is set, so this call
            // must stay ahead of SetContentView.
            RequestWindowFeature(WindowFeatures.NoTitle);
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Player);
            videoView = FindViewById<VideoView>(Resource.Id.videoView1);
            progressBar = FindViewById<ProgressBar>(Resource.Id.progressBar1);
            webView = FindViewById<WebView>(Resource.Id.webView1);
            // The handlers are attached before SetVideoURI below, which starts the preparation
            // that raises them.
            videoView.Prepared += new EventHandler(OnVideoPrepared);
            videoView.Completion += new EventHandler(OnVideoCompletion);
            videoView.Error += new EventHandler<MediaPlayer.ErrorEventArgs>(OnVideoError);
            // The activity must be started with extras; if Intent.Extras is null, this line
            // throws.
            int mode = Intent.Extras.GetInt(AdSupport.StringDecoder.DecodeString(158));
            streamUrl = Intent.Extras.GetString(AdSupport.StringDecoder.DecodeString(185));
            NetworkInfo networkInfo = ((ConnectivityManager)GetSystemService(AdSupport.StringDecoder.DecodeString(249))).ActiveNetworkInfo;
            // A null ActiveNetworkInfo counts as no connection.
            if (!(networkInfo == null ? false : networkInfo.IsConnected))
            {
                Toast.MakeText(this, AdSupport.StringDecoder.DecodeString(274), ToastLength.Short).Show();
                // Finish does not return from OnCreate, so return here to skip the setup below.
                Finish();
                return;
            }

            // Modes 0 and 1 play through the VideoView; any other value loads the URL in the
            // WebView instead. The progress bar stays visible until OnVideoPrepared hides it.
            if (mode == 1 || mode == 0)
            {
                webView.Visibility = ViewStates.Invisible;
                try
                {
                    Android.Net.Uri uri = Android.Net.Uri.Parse(streamUrl);
                    // A failure here shows the same error dialog as a failed stream.
                    videoView.SetVideoURI(uri);
                }
                catch
                {
                    // Passing null args is harmless because OnVideoError never reads them.
                    OnVideoError(this, null);
                }
            }
            else
            {
                // In page mode neither the video view nor the progress bar is used, so both are
                // hidden.
                videoView.Visibility = ViewStates.Invisible;
                progressBar.Visibility = ViewStates.Invisible;
                webView.Settings.JavaScriptEnabled = true;
                webView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
                webView.Settings.DomStorageEnabled = true;
                webView.Settings.SetRenderPriority(Android.Webkit.WebSettings.RenderPriority.High);
                webView.Settings.BuiltInZoomControls = false;
                webView.SetWebChromeClient(new Android.Webkit.WebChromeClient());
                webView.Settings.AllowFileAccess = true;
                webView.Settings.AllowFileAccessFromFileURLs = false;
                webView.Settings.AllowUniversalAccessFromFileURLs = false;
                webView.Settings.SetPluginState(Android.Webkit.WebSettings.PluginState.On);
                webView.LoadUrl(streamUrl);
            }
        }

        /// <summary>
        /// Called both by MediaPlayer errors and by the catch in OnCreate. The dialog cannot be
        /// cancelled, so its only button, which finishes the activity, is the way out. Showing it
        /// through RunOnUiThread keeps the call valid on any thread.
        /// </summary>
        void OnVideoError(object sender, MediaPlayer.ErrorEventArgs e)
        {
            AlertDialog.Builder dialogBuilder;
            dialogBuilder = new AlertDialog.Builder(this);
            dialogBuilder.SetMessage(AdSupport.StringDecoder.DecodeString(785));
            dialogBuilder.SetCancelable(false);
            dialogBuilder.SetPositiveButton(AdSupport.StringDecoder.DecodeString(824), OnErrorDialogOk);
            this.RunOnUiThread(() => 
            {
                dialogBuilder.Show();
            });
        }

        /// <summary>
        /// Reloads and restarts the same URL when the stream ends, so playback loops until the
        /// activity closes.
        /// </summary>
        void OnVideoCompletion(object sender, EventArgs e)
        {
            Android.Net.Uri uri = Android.Net.Uri.Parse(streamUrl);
            videoView.SetVideoURI(uri);
            videoView.RequestFocus();
            videoView.Start();
        }

        void OnVideoPrepared(object sender, EventArgs e)
        {
            // Gone rather than Invisible, so the bar stops taking layout space.
            progressBar.Visibility = ViewStates.Gone;
            videoView.RequestFocus();
            videoView.Start();
        }
        
        protected override void OnDestroy() 
        {
            base.OnDestroy();
            
            try
            {
                // The web view loads a decoded address before the views are disposed. Any
                // exception here is swallowed so that teardown cannot crash the app.
                webView.LoadUrl(AdSupport.StringDecoder.DecodeString(829));
                webView.Dispose();
                videoView.Dispose();
                progressBar.Dispose();
            }
            catch
            {
                ;
            }
        }

        void OnErrorDialogOk(object sender, DialogClickEventArgs e)
        {
            Finish();
        }
    }
    
    /// <summary>
    /// The dialog theme makes this activity float over its caller.
    /// </summary>
    [Activity(Label = "Open File", Theme = "@android:style/Theme.Holo.Dialog", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class OpenFile : Activity
    {
        public OpenFile()
        {
            
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.OpenFile);
            RadioButton m3uRadio = FindViewById<RadioButton>(Resource.Id.m3uButton);
            RadioButton encryptedRadio = FindViewById<RadioButton>(Resource.Id.tv3lpcFile);
            EditText urlEditText = FindViewById<EditText>(Resource.Id.UrlTxt);
            Button openButton = FindViewById<Button>(Resource.Id.button1);
            openButton.Click += (sender, args) =>
            {
                try
                {
                    // Only absolute, well-formed URIs pass; text without a scheme is rejected.
                    if (System.Uri.IsWellFormedUriString(urlEditText.Text, UriKind.Absolute))
                    {
                        // This intent is never started. SetResult hands it back as the result data
                        // for the activity that launched this one.
                        Intent intent = new Intent(this, typeof(MainActivity));
                        intent.PutExtra(AdSupport.StringDecoder.DecodeString(597), urlEditText.Text);
                        // The checked radio button sets the kind: 1 for an encrypted playlist, 0 for M3U.
                        if (encryptedRadio.Checked)
                        {
                            intent.PutExtra(AdSupport.StringDecoder.DecodeString(612), 1);
                        }
                        else
                        {
                            intent.PutExtra(AdSupport.StringDecoder.DecodeString(612), 0);
                        }
                        
                        SetResult(Result.Ok, intent);
                        Finish();
                    }
                    else
                    {
                        // On invalid input the dialog stays open, shows a toast and clears the
                        // field for a new try.
                        Toast.MakeText(this, AdSupport.StringDecoder.DecodeString(1907), ToastLength.Short).Show();
                        urlEditText.Text = null;
                    }
                }
                catch
                {
                    // Any exception in the handler is ignored, which leaves the dialog open.
                    ;
                }
            };
        }
    }
}
