using System;
using System.IO;
using System.Media;

namespace GalneNor.Utils
{
    /// <summary>
    /// Plays a WAV held in the resources.
    /// </summary>
    public static class Sound
    {
        public static void ResourceSound(byte[] wav, bool async)
        {
            try
            {
                // Mono's player spins on a pool thread for ever when there is no sound card, so
                // a machine without one stays silent here.
                if (Environment.OSVersion.Platform == PlatformID.Unix && !Directory.Exists("/dev/snd"))
                    return;
                SoundPlayer player = new SoundPlayer(new MemoryStream(wav));
                if (async)
                    player.Play();
                else
                    player.PlaySync();
            }
            catch
            {
                // A device without sound stays silent.
            }
        }
    }
}
