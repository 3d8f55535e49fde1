namespace GalneNor.Siniflar
{
    /// <summary>
    /// The item card's tracking kinds, as stok.TrackType holds them (0: not tracked).
    /// </summary>
    public static class clsSerialLot
    {
        public static class enumTrackType
        {
            public const short NoTrack = 0;
        }
    }

    /// <summary>
    /// The item card's location tracking, as stok.LocTracking holds it (1: by location).
    /// </summary>
    public static class clsDepot
    {
        public static class enumTracking
        {
            public const short Location = 1;
        }
    }
}
