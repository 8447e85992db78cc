namespace TV3LPC
{
    /// <summary>
    /// Titles that ActChannels sets: the M3U playlist's list, and the suffix after a category's name.
    /// </summary>
    public static class Values
    {
        public const string M3uPlaylistsName = "Watch M3U playlists";
        public const string ChannelsSuffix = ", Channels";
    }
}
