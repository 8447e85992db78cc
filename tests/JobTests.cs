// One test a job of ../shared/jobs.md (all but 7 and 9, which stop at the hidden string table):
// the app launched on the stand-in device as the start does, against the update server stand-in
// serving its www folder, or a copy of it with a test's own files.
using System.Net;
using System.Reflection;
using Android;
using Android.App;
using Android.Content;
using TV3LPC;
using Xunit;

/// <summary>
/// All tests sit in this one class, so xUnit runs them one after another; Device's stack and
/// network switch and WebRequest's default proxy are static and carry over between them.
/// </summary>
public class JobTests
{
    /// <summary>
    /// root starts here in every test, because xUnit makes a new instance for each; a Launch given
    /// files swaps it for a copy.
    /// </summary>
    static readonly string Www = Path.Combine(AppContext.BaseDirectory, "www");
    static readonly string Main = $"== {typeof(MainActivity).GetCustomAttribute<ActivityAttribute>().Label} ==\n";
    /// <summary>
    /// The main list from www, numbered from 1 as Phone.Screen prints it.
    /// </summary>
    const string Defaults = "1. News\n2. Sports\n3. Live TV\n";
    /// <summary>
    /// After a Launch with files, later Launch calls in the same test that pass none keep serving
    /// that copy.
    /// </summary>
    string root = Www;

    /// <summary>Launches the app with the network on or off, the server serving www with these files in it.</summary>
    string Launch(bool network = true, params (string Path, string Text)[] files)
    {
        // Every file of www is copied into a new temporary folder and the test's files are written
        // over the copies, so these tests leave www as it was.
        if (files.Length > 0)
        {
            root = Directory.CreateTempSubdirectory().FullName;
            foreach (var file in Directory.GetFiles(Www, "*", SearchOption.AllDirectories))
                Write(Path.GetRelativePath(Www, file), File.ReadAllText(file));
            foreach (var (path, text) in files)
                Write(path, text);
        }
        // Port 0 lets the system choose a free port; each Launch starts another server, and the
        // earlier ones keep listening.
        var server = new UpdateServer(root, 0);
        // Requests that use WebRequest's default proxy reach this server whatever host they name,
        // and it answers by path.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port);
        // Device.Launch does not reset the switch, so each Launch sets it before the app starts
        // and checks the network.
        Device.Network = network;
        // Phone.Screen ends lines with AppendLine's platform line ending; this makes them match
        // the expected strings written with \n.
        return Phone.Launch(typeof(MainActivity).Assembly).ReplaceLineEndings("\n");
    }

    /// <summary>
    /// Writes under root, which is www itself unless a Launch with files has swapped in a copy.
    /// </summary>
    void Write(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(root, path)));
        File.WriteAllText(Path.Combine(root, path), text);
    }

    static string Do(string action) => Phone.Do(action).ReplaceLineEndings("\n");

    /// <summary>MainActivity handed OpenFile's result, as the device hands a finished activity's result.</summary>
    static string Open(string file, int encryption)
    {
        Do("menu Open File");
        var openFile = Device.Top;
        Device.Run(() =>
        {
            // The tests pass 0 with .m3u files and 1 with .xml ones; the server reads
            // /playlists/FILE from the folder and sends .xml files there encrypted.
            openFile.SetResult(Result.Ok, new Intent(openFile, typeof(MainActivity)).PutExtra("URL", "http://updates.example/playlists/" + file).PutExtra("encryption", encryption));
            openFile.Finish();
        });
        // Screen is called directly, printing the events and screen that Do would print after an
        // action.
        return Phone.Screen().ReplaceLineEndings("\n");
    }

    [Fact]
    public void StartListsEachCategoryWithOrderOnceThenLiveTvAndLoadsTheAds()
    {
        var screen = Launch();
        Assert.Contains("ad: interstitial loaded\nad: banner loaded\n" + Main + Defaults + "menu:", screen);
    }

    [Fact]
    public void NewerVersionShowsTheUpdateDialogWhoseButtonsCloseTheApp()
    {
        var update = ("phone/check_update.xml", "<update><appVersion>1.5</appVersion></update>");
        var screen = Launch(true, update);
        Assert.Contains("dialog UPDATE: Your application is outdated. Please kindly update to latest version. [OK] [CANCEL]", screen);
        Assert.DoesNotContain("1. ", screen);
        Assert.Equal("browser: https://support.example/pc-tutorial\napp closed\n", Do("press OK"));
        // OK closed the app, so it is launched again to try CANCEL, which closes it without
        // opening a page.
        Launch(true, update);
        Assert.Equal("app closed\n", Do("press CANCEL"));
        Assert.Contains("dialog UPDATE:", Launch(true, ("phone/check_update.xml", "<update><appVersion>1.0.1</appVersion></update>")));
    }

    [Fact]
    public void WithoutNetworkOrReadableListTheToastShowsAndNoList()
    {
        Assert.Contains("toast: No Internet Connection!\nad: interstitial loaded\n" + Main + "menu:", Launch(false));
        // The network is still off here, since only a Launch sets it again, so pull and Open give
        // the same toast.
        Assert.Contains("toast: No Internet Connection!\n" + Main + "menu:", Do("pull"));
        Assert.Contains("toast: No Internet Connection!\n" + Main + "menu:", Open("sample.m3u", 0));

        // An unclosed channels.xml cannot be read, giving the toast and no list even with the
        // network on.
        var screen = Launch(true, ("phone/channels.xml", "<Channels><Category>"), ("phone/live_channels.xml", "<Channels/>"));
        Assert.Contains("toast: No Internet Connection!\n", screen);
        Assert.Contains(Main + "menu:", screen);
    }

    [Fact]
    public void PullLoadsBothListsAgain()
    {
        Launch(true, ("phone/live_channels.xml", "<Channels/>"));
        // The files are changed only after launch, so the new list shows only after pull: Music
        // from channels.xml, then Live TV.
        File.Copy(Path.Combine(Www, "phone/live_channels.xml"), Path.Combine(root, "phone/live_channels.xml"), true);
        Write("phone/channels.xml", "<Channels><Category><category>Music</category><order>1</order><title>Music One</title></Category></Channels>");
        Assert.Contains(Main + "1. Music\n2. Live TV\nmenu:", Do("pull"));
    }

    [Fact]
    public void CategoryListsTitlesOfOrderOneAndShowsTheInterstitial()
    {
        Launch();
        // By the time the category list shows, the interstitial has opened, closed and loaded
        // again.
        Assert.Contains("ad: interstitial opened\nad: interstitial closed\nad: interstitial loaded\n== Sports, Channels ==\n1. Sports One\n", Do("tap 2"));
        Assert.DoesNotContain("2. ", Phone.Screen());
    }

    [Fact]
    public void LiveTvListsTheLiveTitles()
    {
        Launch();
        Assert.EndsWith("== YouTube Testcards ==\n1. Testcard A\n2. Testcard B\n", Do("tap 3"));
    }

    [Fact]
    public void MenuOpensThePagesAndOpenFile()
    {
        Launch();
        Assert.StartsWith("browser: https://support.example/pc-tutorial\n", Do("menu Support"));
        Assert.StartsWith("browser: https://www.facebook.com/example.page\n", Do("menu About"));
        Assert.StartsWith("browser: https://support.example/pc-apps-for-windows-and-mac/\n", Do("menu Contact"));
        Assert.Equal("start: OpenFile\n== Open File ==\n(x) M3U playlist\n( ) Encrypted playlist\nfield:  (Playlist address)\n[Open]\n", Do("menu Open File"));
    }

    [Fact]
    public void M3uPlaylistListsItsNamesAndAnOddOneBringsTheDefaultsBack()
    {
        // odd.m3u has a title with no address after it; tags.m3u puts an option line between its
        // title and its address.
        Launch(true, ("playlists/odd.m3u", "#EXTM3U\n#EXTINF:-1,Lonely\n"), ("playlists/tags.m3u", "#EXTM3U\n#EXTINF:0,Tagged\n#EXTVLCOPT:http-user-agent=x\nhttp://streams.example/t.m3u8\n"));
        Assert.EndsWith(Main + "1. Watch M3U playlists\nmenu: Open File | Support | About | Contact\n", Open("sample.m3u", 0));
        Assert.EndsWith("== Watch M3U playlists ==\n1. Sample One\n2. Sample Two\n", Do("tap 1"));
        Do("back");
        // A playlist that cannot be used gives the toast and the default list back, and the banner
        // loads again.
        Assert.Contains("toast: No Internet Connection!\nad: banner loaded\n" + Main + Defaults, Open("odd.m3u", 0));
        Open("tags.m3u", 0);
        Assert.EndsWith("== Watch M3U playlists ==\n1. Tagged\n", Do("tap 1"));
        // M3uListUrl is static and holds the addresses of the playlist last read; the option line
        // is not among them.
        Assert.Equal(new[] { "http://streams.example/t.m3u8" }, MainActivity.M3uListUrl);
    }

    [Fact]
    public void EncryptedPlaylistListsItsCategoriesAndAnUnreadableOneBringsTheDefaultsBack()
    {
        Launch();
        Assert.Contains(Main + "1. Movies\nmenu:", Open("sample.xml", 1));
        Assert.EndsWith("== Movies, Channels ==\n1. Movie One\n2. Movie Two\n", Do("tap 1"));
        Do("back");
        // The server answers 404 for a file it lacks, which leads back to the toast and the
        // defaults as well.
        Assert.Contains("toast: No Internet Connection!\nad: banner loaded\n" + Main + Defaults, Open("missing.xml", 1));
    }
}
