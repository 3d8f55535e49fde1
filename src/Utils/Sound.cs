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
